/*
 * A view model for one entry of a custom scan list, pairing a chosen system with a channel or
 * group from that system and writing each choice into a CustomScanChannelModel. It listens on a
 * Caliburn.Micro event aggregator for changes to systems, channels, groups and deleted sets; for
 * each event it either re-asserts its current selection or clears it, and it publishes
 * CustomScanChannelEventAggregator when its state changes. The system and channel lists are
 * rebuilt on every read from the current personality. That rebuild leaves out hidden systems and
 * systems whose set is marked VoteScan, and it can clear the model's selected system as a side
 * effect. Each selection exists as a view-model object (SelectedSystem, SelectedChannel) and as a
 * model object (SelectedSystemData, SelectedChannelData), and their setters raise a chain of
 * notifications so InComplete and the display names refresh. Events arrive only after
 * SubscribeEvents, and Dispose(true) unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
	[DefaultMember("Item"), Export(typeof(CustomScanChannel))]
	public partial class CustomScanChannel : ErrorModelBase, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<ConvChannelViewModel>, IHandle<P25ConvChannelViewModel>, IHandle<P25ConvFreqSetEvent>, IHandle<ConvFreqSetEvent>, IHandle<SetDeleteEventAggregator>, IHandle<P25TrunkSystem>, IHandle<P25GrpSetEvent>, IHandle<P25Group>, IHandle<P25TrunkSysChangedEventAggregator>, IHandle<ESKAfterHiddingSystem>
	{

#region fields
		/// <summary>
		/// When true, most setters raise their main property through NotifyOfPropertyChange, and
		/// otherwise through RaisePropertyChanged; the ChannelList setters use the two the other
		/// way round.
		/// </summary>
		public bool _validationflag = false;
		/// <summary>
		/// Set to true by the model and add-channel constructors; the copy constructor leaves it
		/// false.
		/// </summary>
		private bool validateTrunkSys;
		private string _itemsCount;
		private bool _inComplete;

		private int _maxItemsCount;

		/// <summary>
		/// Copied by the copy constructor; the Order property reads and writes the model's
		/// CScanChannelOrder instead of this field.
		/// </summary>
		private int _order;

		/// <summary>
		/// Taken from the current personality's CustomScanNameHolder by the add-channel
		/// constructor.
		/// </summary>
		private NameHolder _nameHolder;
		/// <summary>
		/// Raw ushort values behind GetSystem/SetSystem and GetChannel/SetChannel; they are
		/// separate from the object selections below.
		/// </summary>
		private ushort m_System = 0;
		private ushort m_Channel = 0;

		/// <summary>
		/// Holds a ConvChannelViewModel, P25ConvChannelViewModel or P25Group; its model counterpart
		/// is kept in _currentCustomScanchannelModel.SelectedChannel.
		/// </summary>
		private object _selectedChannel;
		private object _selectedSystem;

		private string _selectedSystemName;
		private string _selectedChannelName;

		/// <summary>
		/// Both ChannelList and ChannelListData overwrite this field on every read, so it holds
		/// whichever list was read last.
		/// </summary>
		private ObservableCollection<object> _systemList;
        private ObservableCollection<object> _channelList;

        private BaseSetsViewModel _baseSetsViewModel;

		/// <summary>
		/// Set to false by the model and add-channel constructors.
		/// </summary>
		private bool bRefreshOnSelectingChannel;

        /// <summary>
        /// Backing model that most properties read and write directly. It must be non-null before
        /// SelectedSystemData, SelectedChannelData, SelectedChannelName, Order, or a non-null
        /// SelectedSystem or SelectedChannel is used. The parameterless constructor leaves it null
        /// when no custom scan is available.
        /// </summary>
        private RPM2_Model.CustomScanChannelModel _currentCustomScanchannelModel;

		#endregion

		#region Constructors
		/// <summary>
		/// Shares the source's model, base sets view model and event aggregator, so both instances
		/// write the same CustomScanChannelModel. It builds new collections that hold the same
		/// system and channel items.
		/// </summary>
		public CustomScanChannel(CustomScanChannel copy)
			: base(copy)
		{
			try
			{
				_baseSetsViewModel = copy._baseSetsViewModel;
				_eventAggregator = copy._eventAggregator;
				_order = copy._order;
				_currentCustomScanchannelModel = copy._currentCustomScanchannelModel;
				_systemList = new ObservableCollection<object>();
				_channelList = new ObservableCollection<object>();
				if (copy._systemList != null)
				{
					foreach (object s in copy._systemList)
						_systemList.Add(s);
				}
				if (copy._channelList != null)
				{
					foreach (object c in copy._channelList)
						_channelList.Add(c);
				}
				_selectedSystem = copy._selectedSystem;
				_selectedChannel = copy._selectedChannel;

				// Runs before the next two steps because it resets the panel fields, including
				// AdditionalErrorString; the source's string is then copied over that default.
				SetDefaultErrorFields();
				_errorPanelFields._additionalErrorString = copy._errorPanelFields._additionalErrorString;

				// Carries the source's errors, keyed by its guid and child guid, over to this
				// instance's guids, then updates the panel name for this entry.
				CopyErrorFromChild(copy._errorPanelFields._guid, copy._errorPanelFields._childGuid,
					_errorPanelFields._guid, _errorPanelFields._childGuid, _errorPanelFields.ErrObject, this);
				UpdateNameInErrorPanel(_errorPanelFields._guid, _errorPanelFields._name);


				// Of the three constructors, only this one subscribes to the aggregator.
				SubscribeEvents();

				RaisePropertyChanged("InComplete");
				RaisePropertyChanged("SelectedSystem");
				RaisePropertyChanged("SelectedChannel");
			}
			catch (Exception e)
			{
				// Calls base.Dispose directly, not this class's Dispose, so UnSubscribeEvents does
				// not run on a failed construction.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Wraps an existing model without subscribing. SelectedSystem and SelectedChannel start
		/// null even when the model already holds selections; those model selections are exposed
		/// through SelectedSystemData and SelectedChannelData.
		/// </summary>
		public CustomScanChannel(RPM2_Model.CustomScanChannelModel model):base(model)
		{
			try
			{
				validateTrunkSys = true;
				bRefreshOnSelectingChannel = false;
                _currentCustomScanchannelModel = model;
			}
			catch (Exception e)
			{
				base.Dispose(true);
				throw;
			}
		}

        /// <summary>
        /// Creates a new CustomScanChannelModel and appends it to the current custom scan's
        /// ChannelCollections through AddCollections. If no name holder or custom scan model is
        /// found, the model stays null.
        /// </summary>
        public CustomScanChannel()//Add channel
		{
			try
			{
				validateTrunkSys = true;
				bRefreshOnSelectingChannel = false;
                CustomScan CustomModel;

				if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.CustomScanNameHolder != null)
				{
					_nameHolder = PersonalityDistributor._currentPersViewModel.CustomScanNameHolder;
                    CustomModel = PersonalityDistributor._currentPersViewModel.CustomScanNameHolder.@object as CustomScan;
					if (CustomModel != null && CustomModel.CurrentCustomScansModel != null)
					{
                        _currentCustomScanchannelModel = CurrentPersonalityModel.AddCollections<RPM2_Model.CustomScanChannelModel>(CustomModel.CurrentCustomScansModel, CustomModel.CurrentCustomScansModel.ChannelCollections) as RPM2_Model.CustomScanChannelModel;
                        _currentCustomScanchannelModel.CurrentPersonalityModel = null;
                        CurrentElement = _currentCustomScanchannelModel; //To remove Changed flag at the time of initialization and listing of models
					}
				}

				if (PersonalityDistributor._currentPersViewModel != null)
				{
					// The aggregator is taken from the current personality even when no custom
					// scan model was created.
					_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				}
			}
			catch (Exception e)
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Called from Dispose(true), so a disposed instance stops receiving aggregator events.
		/// </summary>
		private void OnDisposing()
		{
			UnSubscribeEvents();
		}
		#endregion

		public void SubscribeEvents()
		{
			// Registers this instance for every IHandle<T> it implements; _eventAggregator must
			// already be set.
			_eventAggregator.Subscribe(this);
		}

		public void UnSubscribeEvents()
		{
			_eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Assigning SelectedSystem to itself runs its setter, which pushes the system back into
		/// the model, clears SelectedChannel and raises the notifications. Restoring the saved
		/// channel afterwards puts the channel back.
		/// </summary>
		public virtual void Handle(P25TrunkSysChangedEventAggregator P25TrkSys)
		{
			if (SelectedSystem != null && SelectedSystem.Equals(P25TrkSys.P25System))
			{
				var channel = SelectedChannel;
				SelectedSystem = SelectedSystem;
				SelectedChannel = channel;
				_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));

			}
		}

		/// <summary>
		/// The three system-change events share one refresh path; only a change to the selected
		/// system has any effect.
		/// </summary>
		public virtual void Handle(ConvSystem set) { RefreshSelectedSystem(set); }

		public virtual void Handle(P25ConvSystem set) { RefreshSelectedSystem(set); }

		public virtual void Handle(P25TrunkSystem set) { RefreshSelectedSystem(set); }

		/// <summary>
		/// A changed system that is the selected one is re-set, keeping the channel, as for the other change events.
		/// </summary>
		private void RefreshSelectedSystem(object system)
		{
			// Same re-assert pattern as the trunk-system handler, with an extra ChannelList
			// notification so the channel drop-down rebuilds.
			if (SelectedSystem != null && SelectedSystem.Equals(system))
			{
				var channel = SelectedChannel;
				SelectedSystem = SelectedSystem;
				SelectedChannel = channel;
				NotifyOfPropertyChange("ChannelList");
				_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));
			}
		}

		/// <summary>
		/// A changed group is matched against the selected channel, not the system; on a match the
		/// same save, re-set and restore sequence runs.
		/// </summary>
		public virtual void Handle(P25Group set)
		{
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				var channel = SelectedChannel;
				SelectedSystem = SelectedSystem;
				SelectedChannel = channel;
				NotifyOfPropertyChange("ChannelList");
				_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));
			}
		}

		public virtual void Handle(P25GrpSetEvent set)
		{
			// Reference comparison against the group named in the set event. Setting
			// SelectedChannel to null clears only the view-model field, not the model's
			// SelectedChannel.
			if (set.P25Grp == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}
		}

		/// <summary>
		/// When a channel is selected, the deleted channels are scanned by reference, and the first
		/// match clears the selection. When no channel is selected, SelectedChannelName is assigned
		/// null, which raises its change notification.
		/// </summary>
		public virtual void Handle(SetDeleteEventAggregator deletedSetChannels)
		{
			if (SelectedChannel != null)
			{
				if (deletedSetChannels != null && deletedSetChannels.Channels != null && deletedSetChannels.Channels.Count > 0)
				{
					foreach (var item in deletedSetChannels.Channels)
					{
						if (item == SelectedChannel)
						{
							SelectedChannel = null;
							break;
						}
					}
				}
			}
			else
			{
				SelectedChannelName = null;
			}
		}

		/// <summary>
		/// A frequency-set event naming the selected conventional channel clears both the selection
		/// and the name.
		/// </summary>
		public virtual void Handle(ConvFreqSetEvent modEvent)
		{
			if (modEvent.ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}
		}

		/// <summary>
		/// Same as the conventional case, for P25 conventional channels.
		/// </summary>
		public virtual void Handle(P25ConvFreqSetEvent modEvent)
		{
			if (modEvent.P25ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}
		}

		/// <summary>
		/// Re-asserts the system and restores the channel, so a changed channel that is the
		/// selected one refreshes both the bindings and the channel list.
		/// </summary>
		public virtual void Handle(P25ConvChannelViewModel set)
		{
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				var channel = SelectedChannel;
				SelectedSystem = SelectedSystem;
				SelectedChannel = channel;
				NotifyOfPropertyChange("ChannelList");
				_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));

			}
		}

		public virtual void Handle(ConvChannelViewModel set)
		{
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				var channel = SelectedChannel;
				SelectedSystem = SelectedSystem;
				SelectedChannel = channel;
				NotifyOfPropertyChange("ChannelList");
				_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));
			}
		}


		public virtual void Handle(ESKAfterHiddingSystem sys)
		{
			// Makes bindings re-read SelectedSystemData after a system has been hidden.
			NotifyOfPropertyChange("SelectedSystemData");
		}


		/// <summary>
		/// Rebuilt on every get. Each read can also clear SelectedSystemData through
		/// ClearSelectedSystem, which publishes an event.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<object> SystemList
		{
			get
			{
				return LoadSystemsList();
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<object> SystemListData
		{
			get { return LoadSystemsListData(); }
		}

		/// <summary>
		/// Accepts only null or objects whose full runtime type name is exactly one of the three
		/// system view models; any other value, including a subclass, is ignored without effect.
		/// </summary>
		public object SelectedSystem
		{
			get { return _selectedSystem; }
			set
			{
				if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvSystem"
					|| value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem"
					|| value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
				{
					// Reference comparison; a new system clears the view-model channel before the
					// unconditional steps below run.
					if (_selectedSystem != value)
					{
						_selectedSystem = value;
						SelectedChannel = null;
						if (_validationflag)
						{
							NotifyOfPropertyChange("SelectedSystem");
						}
						else
						{
							RaisePropertyChanged("SelectedSystem");
						}
						NotifyOfPropertyChange("SelectedChannel");
					}

					_selectedSystem = value;
					// A null value leaves the model's SelectedSystem as it was, and only non-null
					// systems are copied into the model.
					if (value != null)
					{
						if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
						{
                            _currentCustomScanchannelModel.SelectedSystem = (value as ConvSystem).CurrentConvSystemModel;
						}
						else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
						{
                            _currentCustomScanchannelModel.SelectedSystem = (value as P25ConvSystem).CurrentP25ConvSystemModel;
						}
						else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
						{
                            _currentCustomScanchannelModel.SelectedSystem = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
						}
					}

					// The channel is cleared on every accepted assignment, even when the system is
					// unchanged. For that reason the event handlers save the channel first and
					// restore it afterwards.
					SelectedChannel = null;
					if (_validationflag)
					{
						NotifyOfPropertyChange("SelectedSystem");
					}
					else
					{
						RaisePropertyChanged("SelectedSystem");
					}
					NotifyOfPropertyChange("SelectedChannel");
					if (_validationflag)
					{
						NotifyOfPropertyChange("SelectedSystem");
					}
					else
					{
						RaisePropertyChanged("SelectedSystem");
					}
					NotifyOfPropertyChange("SelectedSystemName");
					NotifyOfPropertyChange("ChannelList");
					NotifyOfPropertyChange("SelectedChannel");

					NotifyOfPropertyChange("InComplete");

				}
			}
		}

		/// <summary>
		/// Reads and writes the model directly and accepts only null or the three system model
		/// types, checked by full type name.
		/// </summary>
		public object SelectedSystemData
		{
			get { return _currentCustomScanchannelModel.SelectedSystem; }
			set
			{
				if (value == null || value.GetType().ToString() == "RPM2_Model.ConvSystemModel"
					|| value.GetType().ToString() == "RPM2_Model.P25ConvSystemModel"
					|| value.GetType().ToString() == "RPM2_Model.P25TrunkSystemModel")
				{
					// On a change, SelectedChannelData is cleared, and that setter publishes its
					// own event. A changed system therefore publishes twice, and an unchanged one
					// publishes once, at the later Publish call.
					if (_currentCustomScanchannelModel.SelectedSystem != (value as SystemModel))
					{
						if (value == null)
						{
							_currentCustomScanchannelModel.SelectedSystem = null;
						}
						else
						{
							_currentCustomScanchannelModel.SelectedSystem = (SystemModel)value;
						}

						SelectedChannelData = null;
						if (_validationflag)
						{
							NotifyOfPropertyChange("SelectedSystemData");
						}
						else
						{
							RaisePropertyChanged("SelectedSystemData");
						}
						NotifyOfPropertyChange("SelectedChannelData");
					}

					if (value == null)
					{
						_currentCustomScanchannelModel.SelectedSystem = null;
					}
					else
					{
						_currentCustomScanchannelModel.SelectedSystem = (SystemModel)value;
					}

                    

					_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));
					if (_validationflag)
					{
						NotifyOfPropertyChange("SelectedSystemData");
					}
					else
					{
						RaisePropertyChanged("SelectedSystemData");
					}
					NotifyOfPropertyChange("SelectedSystemName");
					NotifyOfPropertyChange("ChannelList");					
					NotifyOfPropertyChange("SelectedChannelData");

					NotifyOfPropertyChange("InComplete");


				}
			}
		}

		/// <summary>
		/// Rebuilt from SelectedSystem on every get, so a value given to the setter is replaced the
		/// next time the list is read.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<object> ChannelList
		{
			get
			{
				_channelList = new ObservableCollection<object>();
				if (SelectedSystem != null)
				{
					_channelList = GetChannelsFromSystem(SelectedSystem);
				}
				return _channelList;
			}

			set { _channelList = value; if (_validationflag) { RaisePropertyChanged("ChannelList"); } else { NotifyOfPropertyChange("ChannelList"); } }
		}

		/// <summary>
		/// Built from the model's selected system and shares _channelList with ChannelList; its
		/// setter raises the ChannelList notification.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<object> ChannelListData
		{
			get
			{
				_channelList = new ObservableCollection<object>();
				if (SelectedSystemData != null)
				{
					_channelList = GetChannelsFromSystemData(SelectedSystemData);
				}
				return _channelList;
			}

			set { _channelList = value; if (_validationflag) { RaisePropertyChanged("ChannelList"); } else { NotifyOfPropertyChange("ChannelList"); } }
		}

		public object SelectedChannel
		{
			get { return _selectedChannel; }
			set
			{
				// Accepts only null or the three channel view-model types, checked by full type
				// name; other values are ignored.
				if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel"
					|| value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel"
					|| value.GetType().ToString() == "RPM2_ViewModel.P25Group")
				{
					_selectedChannel = value;
					// Only non-null channels are copied into the model; null clears the view-model
					// field and leaves the model's channel in place.
					if (value != null)
					{
						if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
						{
							_currentCustomScanchannelModel.SelectedChannel = (value as ConvChannelViewModel).CurrentConvChannelModel;
						}
						else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
						{
							_currentCustomScanchannelModel.SelectedChannel = (value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
						}
						else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
						{
							_currentCustomScanchannelModel.SelectedChannel = (value as P25Group).CurrentP25GroupModel;
						}
					}

					if (_validationflag)
					{
						NotifyOfPropertyChange("SelectedChannel");
					}
					else
					{
						RaisePropertyChanged("SelectedChannel");
					}
					NotifyOfPropertyChange("InComplete");
					NotifyOfPropertyChange("SelectedChannelName");

				}

			}
		}

		/// <summary>
		/// Writes the model directly, including null, publishes a CustomScanChannelEventAggregator
		/// on every accepted set, and then raises the SelectedChannel, InComplete and
		/// SelectedChannelName notifications.
		/// </summary>
		public object SelectedChannelData
		{
			get { return _currentCustomScanchannelModel.SelectedChannel; }
			set
			{
				if (value == null || value.GetType().ToString() == "RPM2_Model.ConvChannelModel"
					|| value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel"
					|| value.GetType().ToString() == "RPM2_Model.P25GroupModel")
				{
					if (value == null)
					{
						_currentCustomScanchannelModel.SelectedChannel = null;
					}
					else
					{
						_currentCustomScanchannelModel.SelectedChannel = (ChildDataElementModel)value;
					}

					_eventAggregator.Publish(new CustomScanChannelEventAggregator(this, false));
					if (_validationflag)
					{
						NotifyOfPropertyChange("SelectedChannel");
					}
					else
					{
						RaisePropertyChanged("SelectedChannel");
					}
					NotifyOfPropertyChange("InComplete");
					NotifyOfPropertyChange("SelectedChannelName");

				}
			}
		}

		public string SelectedSystemName
		{
			get
			{
				// The getter derives the name from the selected system each time, so assigning a
				// value mainly raises the change notification. It returns an empty string when
				// nothing is selected or the system Type is none of the three handled types.
				if (_selectedSystem != null)
				{
					BaseSystem sys = (BaseSystem)SelectedSystem;
					if (sys.Type == SystemType.CONVENTIONAL)
						return ((ConvSystem)(_selectedSystem)).Name;
					else if (sys.Type == SystemType.P25CONVSYS)
						return ((P25ConvSystem)(_selectedSystem)).Name;
					else if (sys.Type == SystemType.TRUNKED)
						return ((P25TrunkSystem)(_selectedSystem)).Name;
					else return "";
				}
				else return "";
			}
			set
			{
				_selectedSystemName = value;

				if (_validationflag)
				{
					NotifyOfPropertyChange("SelectedSystemName");
				}
				else
				{
					RaisePropertyChanged("SelectedSystemName");
				}
			}
		}

		public string SelectedChannelName
		{
			get
			{
                // Formatted from the model as order, a space, then name; for example, order 3 and
                // name Dispatch give "3 Dispatch". It returns a single space when there is no
                // channel, no system or an empty name.
                if (_currentCustomScanchannelModel.SelectedChannel != null)
				{
                    if (_currentCustomScanchannelModel.SelectedSystem != null && !string.IsNullOrEmpty(_currentCustomScanchannelModel.SelectedChannel.Name))
					{
                        return _currentCustomScanchannelModel.SelectedChannel.Order + " " + _currentCustomScanchannelModel.SelectedChannel.Name;
					}

					return " ";
				}

				return " ";
			}
			set
			{
				_selectedChannelName = value;
				RaisePropertyChanged("SelectedChannelName");
			}
		}

		public ushort GetSystem()
		{
			return m_System;
		}

		public void SetSystem(ushort SystemList)
		{
			m_System = SystemList;
		}

		public ushort GetChannel()
		{
			return m_Channel;
		}

		public void SetChannel(ushort ChannelList)
		{
			m_Channel = ChannelList;
		}
        
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string ItemsCount
		{
			get {  return _itemsCount; }
			set { _itemsCount = value; }
		}

        /// <summary>
        /// Delegates to the model's CScanChannelOrder, so it needs the model to be present.
        /// </summary>
        [CompareProperty("Order", 1, false, "", "", false)]
		public int Order
		{
			get { return _currentCustomScanchannelModel.CScanChannelOrder; }
			set { _currentCustomScanchannelModel.CScanChannelOrder = value; RaisePropertyChanged("Order"); }
		}

		/// <summary>
		/// This function removes the errors form the ErrorPanel
		/// </summary>
		public void RemoveError()
		{
			// Clears only the system-related error keys and re-notifies both properties so
			// bindings query their errors again.
			base.RemoveDataError("SelectedSystemName");
			base.RemoveDataError("SelectedSystem");
			NotifyOfPropertyChange("SelectedSystemName");
			NotifyOfPropertyChange("SelectedSystem");
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				// True when the error collection is non-empty. The getter also stores the result
				// in _inComplete, the value CheckInComplete compares against.
				_inComplete = (null != _errors && _errors.Count > 0);
				return _inComplete;
			}
		}
 
        public RPM2_Model.CustomScanChannelModel CurrentCustomScanchannelModel
        {
            get { return _currentCustomScanchannelModel; }
        }

		/// <summary>
		/// Fills the error panel's identity from the custom scan currently shown in the detailed
		/// grid, makes this instance the child object, and resets the remaining text fields to
		/// their defaults.
		/// </summary>
		public void SetDefaultErrorFields()
		{
			_errorPanelFields.Element = "CustomScan Channel";
		    if (PersonalityDistributor._currentPersViewModel != null &&
		        PersonalityDistributor._currentPersViewModel.customScanChannelDetailedGridViewModel
		            .CustomScanData != null)
		    {
		        _errorPanelFields.Name =
		            PersonalityDistributor._currentPersViewModel.customScanChannelDetailedGridViewModel
		                .CustomScanData.Name;
		        _errorPanelFields.Guid =
		            PersonalityDistributor._currentPersViewModel.customScanChannelDetailedGridViewModel
		                .CustomScanData
		                .Guid;
		        _errorPanelFields.ErrObject =
		            PersonalityDistributor._currentPersViewModel.customScanChannelDetailedGridViewModel
		                .CustomScanData;
		    }
		    _errorPanelFields.ChildGuid = _guid;
			_errorPanelFields.ErrChildObject = this;
			_errorPanelFields.AdditionalErrorString = " for Channel 000";
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";
			_errorPanelFields.RadioType = "";
		}

		/// <summary>
		/// Raises the SelectedSystemName and InComplete notifications whatever isValid is.
		/// </summary>
		public void ValidateSystemsInChannel(bool isValid)
		{
			NotifyOfPropertyChange("SelectedSystemName");
			NotifyOfPropertyChange("InComplete");
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}


		/// <summary>
		/// Publishes this instance only when the error state has flipped since it was last
		/// recorded. For example, if _inComplete is false and one error exists, _inComplete becomes
		/// true and this instance is published; the InComplete notification is raised in every
		/// case.
		/// </summary>
		private void CheckInComplete()
		{
			if ((_inComplete ? 1 : 0) != (null != _errors && _errors.Count > 0 ? 1 : 0))
			{
				_inComplete = (null != _errors && _errors.Count > 0);
				_eventAggregator.Publish(this);
			}
			NotifyOfPropertyChange("InComplete");
		}

		/// <summary>
		/// If the selected P25 conventional system is no longer offered in SystemList, the
		/// selection is cleared. Assigning SelectedChannel to itself then re-runs its setter so the
		/// model and its notifications are refreshed.
		/// </summary>
		private void P25ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS)
			{
				if (!SystemList.Contains(_selectedSystem))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}
		}

		/// <summary>
		/// The same check as the P25 conventional handler, for conventional systems.
		/// </summary>
		private void ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL)
			{
				if (!SystemList.Contains(_selectedSystem))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}
		}

		/// <summary>
		/// The same check as the P25 conventional handler, for trunked systems.
		/// </summary>
		private void P25TrunkSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED)
			{
				if (!SystemList.Contains(_selectedSystem))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}
		}

		/// <summary>
		/// Lists systems that are visible, or that are the current selection even when hidden.
		/// Conventional and P25 conventional systems are listed only when they have no set or their
		/// set is not VoteScan; trunked systems are always listed, and systems of any other type
		/// are left out.
		/// </summary>
		private ObservableCollection<object> LoadSystemsList()
		{
			var systemList = new ObservableCollection<object>();
			if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.sytemsMainView != null && PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList != null && PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList.Count > 0)
			{
				foreach (var item in PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList)
				{
					var sys = (BaseSystem)item;
					if (sys.IsHidden == false || SelectedSystem == sys)//hiding systems in multiple system drop down.
					{
						if (sys.Type == SystemType.CONVENTIONAL)
						{
							if ((((ConvSystem)sys)).ConvSet == null)
								systemList.Add(sys);
							else
							{
								if (((ConvSystem)sys).ConvSet.VoteScan == false)
								{
									systemList.Add(sys);
								}
							}
						}
						else if (sys.Type == SystemType.P25CONVSYS)
						{
							if ((((P25ConvSystem)sys)).P25ConvSet == null)
								systemList.Add(sys);
							else
							{
								var cSys = (((P25ConvSystem)sys)).P25ConvSet as P25ConvSetViewModel;
								if (cSys.VoteScan == false) systemList.Add(sys);
							}
						}
						else if (sys.Type == SystemType.TRUNKED)
						{
							systemList.Add(sys);
						}
					}
				}
			}
			ClearSelectedSystem(systemList);
			return systemList;
		}

		/// <summary>
		/// Applies the same filter as LoadSystemsList, but over the model's SystemsList with model
		/// types, so the items in the list are model objects.
		/// </summary>
		private ObservableCollection<object> LoadSystemsListData()
		{
            var systemList = new ObservableCollection<object>();

            if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
            {
                foreach (var item in CurrentPersonalityModel.SystemsList)
                {
                    var sys = (SystemModel)item;
                    if (sys.IsHidden == false || SelectedSystemData == sys)
                    {
                        if (sys.Type == ModelSystemType.CONVENTIONAL)
                        {
                            if (((ConvSystemModel)(sys)).ConvSet == null)
                                systemList.Add(sys);
                            else
                            {
                                if (((ConvSystemModel)(sys)).ConvSet.VoteScan == false)
                                {
                                    systemList.Add(sys);
                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.P25CONVSYS)
                        {
                            if (((P25ConvSystemModel)(sys)).P25ConvSet == null)
                                systemList.Add(sys);
                            else
                            {
                                if (((P25ConvSystemModel)(sys)).P25ConvSet.VoteScan == false)
                                {
                                    systemList.Add(sys);

                                }
                            }
                        }
                        else if (sys.Type == ModelSystemType.TRUNKED)
                        {
                            systemList.Add(sys);
                        }

                    }
                }
            }
			
			ClearSelectedSystem(systemList);
            return systemList;
		}


		/// <summary>
		/// Clears SelectedSystemData when the model's selected system has no matching entry in the
		/// new list; an empty or null list always clears it. Clearing goes through the setter,
		/// which also clears the channel and publishes.
		/// </summary>
		private void ClearSelectedSystem(ObservableCollection<object> systemList)
		{
			if (SelectedSystemData != null)
			{
				bool found = false;

				
				if (systemList != null && systemList.Count > 0)
				{
					foreach (var item in systemList)
					{
						// Reference comparison against the model instance of each entry in the
						// freshly built list.
						if (GetSystemModel(item) == SelectedSystemData)
						{
							found = true;
							break;
						}
					}
				}

				if (!found)
					SelectedSystemData = null;
			}
		}

		/// <summary>
		/// Maps a system view model to its model so the comparison above works for both list kinds.
		/// Entries that are already models are returned unchanged.
		/// </summary>
		private static object GetSystemModel(object sys)
		{
			if (sys == null)
				return null;
			string typeName = sys.GetType().ToString();
			if (typeName == "RPM2_ViewModel.ConvSystem")
				return (sys as ConvSystem).CurrentConvSystemModel;
			if (typeName == "RPM2_ViewModel.P25ConvSystem")
				return (sys as P25ConvSystem).CurrentP25ConvSystemModel;
			if (typeName == "RPM2_ViewModel.P25TrunkSystem")
				return (sys as P25TrunkSystem).CurrentP25TrunkSystemModel;
			return sys;
		}

		/// <summary>
		/// Collects the channels or groups from the set that belongs to the system's type. A
		/// missing set or an unhandled type gives an empty list.
		/// </summary>
		private ObservableCollection<object> GetChannelsFromSystem(object objSys)
		{
			var channelList = new ObservableCollection<object>();
			if (objSys != null)
			{
				switch (((BaseSystem)objSys).Type)
				{
					case SystemType.CONVENTIONAL:
						var convSys = (ConvSystem)objSys;
						if (convSys.ConvSet != null)
						{
							foreach (var item in convSys.ConvSet.ConvChannels)
							{
								channelList.Add(item);
							}
						}
						break;
					case SystemType.P25CONVSYS:
						var convp25Sys = (P25ConvSystem)objSys;
						if (convp25Sys.P25ConvSet != null)
						{
							foreach (var item in ((P25ConvSetViewModel)convp25Sys.P25ConvSet).P25ConvChannels)
							{
								channelList.Add(item);
							}
						}
						break;
					case SystemType.TRUNKED:
						var p25TrunkSys = (P25TrunkSystem)objSys;
						if (p25TrunkSys.GroupSet != null)
						{
							foreach (var item in p25TrunkSys.GroupSet.P25Groups)
							{
								channelList.Add(item);
							}
						}
						break;
				}
			}
			return channelList;
		}

		/// <summary>
		/// Model systems expose channels and groups uniformly through
		/// SystemsSet.ListOfChannelOrGroup, so no switch on type is needed here.
		/// </summary>
		private ObservableCollection<object> GetChannelsFromSystemData(object objSys)
		{
            var channelList = new ObservableCollection<object>();

            if (objSys != null)
            {
                var sysModel = (SystemModel)objSys;                
                if (sysModel != null && sysModel.SystemsSet != null)
                {
                    foreach (var item in sysModel.SystemsSet.ListOfChannelOrGroup)
                    {
                        channelList.Add(item);
                    }
                }
            }

            return channelList;
		}

		/// <summary>
		/// This function will update the Data error dictionary with Errors that can occur in the RPM and it's corresponding UI element
		/// </summary>
		internal override void UpdateDataErrorDictionary()
		{
			// Each call replaces the lists for both keys, so repeated calls do not pile up
			// duplicate entries.
			_dataErrors["SelectedSystem"] = new List<string>();
			_dataErrors["SelectedSystem"].Add("SelectedSystemData");
			_dataErrors["SelectedSystem"].Add("SelectedSystemName");

			_dataErrors["SelectedChannel"] = new List<string>();
			_dataErrors["SelectedChannel"].Add("SelectedChannelData");
			_dataErrors["SelectedChannel"].Add("SelectedChannelName");
		}

		/// <summary>
		/// On the disposing path, unsubscribing runs inside try, and base.Dispose(true) runs in
		/// finally even if unsubscribing throws. The finalizer path skips unsubscribing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDisposing();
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
