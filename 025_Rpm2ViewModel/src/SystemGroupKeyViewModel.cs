/*
 * Keeps one system group key's chosen radio system and channel in step between the view and a
 * SystemGroupKeyModel. The UI binds SelectedSystem and SelectedChannel, whose setters hand the
 * underlying models to SelectedSystemData and SelectedChannelData. Those two properties write the
 * key model and, while _validationflag is false, also the DesktopOptionModel at position Order
 * minus one in the desktop options list. Event aggregator handlers react to systems, channels and
 * sets being edited or deleted. They either clear a pick that no longer exists or assign it to
 * itself, which re-runs the setters so stored data and notifications are refreshed. Reading
 * InComplete publishes this view model on the aggregator.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
	/// <summary>
	/// View model for one system group key; it implements Caliburn.Micro's IHandle for nineteen
	/// message types, each used to drop or refresh the current system or channel pick.
	/// </summary>
	[DefaultMember("Item")]
	public class SystemGroupKeyViewModel : ErrorModelBase, Caliburn.Micro.IHandle<ConvSystem >, Caliburn.Micro.IHandle<P25ConvSystem >, Caliburn.Micro.IHandle<P25TrunkSystem >, Caliburn.Micro.IHandle<ConvChannelViewModel >, Caliburn.Micro.IHandle<P25ConvChannelViewModel >, Caliburn.Micro.IHandle<P25Group >, Caliburn.Micro.IHandle<P25ConvFreqSetEvent >, Caliburn.Micro.IHandle<ConvFreqSetEvent >, Caliburn.Micro.IHandle<P25GrpSetEvent >, Caliburn.Micro.IHandle<SystemDeleteEventAggregator >, Caliburn.Micro.IHandle<ChannelDeleteEventAggregator >, Caliburn.Micro.IHandle<SetDeleteEventAggregator >, Caliburn.Micro.IHandle<EDACSSystem >, Caliburn.Micro.IHandle<EDACSGroup >, Caliburn.Micro.IHandle<EDACSGrpSetEvent >, Caliburn.Micro.IHandle<EdacsIpGrpSetEvent >, Caliburn.Micro.IHandle<EDACSIPSystem >, Caliburn.Micro.IHandle<EdacsIpGroup >, Caliburn.Micro.IHandle<BeOnSystem >
	{
		/// <summary>
		/// Wraps an existing key model. The flag starts false, so values written straight to
		/// SelectedSystemData or SelectedChannelData are copied into the desktop option entry as
		/// well.
		/// </summary>
		public SystemGroupKeyViewModel(SystemGroupKeyModel SystemGroupKey)
			: base(SystemGroupKey)
		{
			_currentSystemGroupKeyModel= SystemGroupKey;
			// Stays null when no personality view model is current; the channel delete handler
			// scans set lists through it.
			_baseSetsViewModel = PersonalityDistributor._currentPersViewModel?.baseSetViewModel;
			IsSystemChannelEnable = true;
			_validationflag=false;
		}
		/// <summary>
		/// Builds a new key by asking the personality for the SystemGroupKeysModel option,
		/// appending a new SystemGroupKeyModel to its SystemGroupList and adopting it. If the
		/// option comes back null, no key model is set and CurrentSystemGroupKeyModel stays null.
		/// </summary>
		public SystemGroupKeyViewModel()
		{
			SystemGroupKeysModel objSystemGroupKey =
				CurrentPersonalityModel.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeyViewModel);
			if ((objSystemGroupKey != null))
			{
				SystemGroupKeyModel localsystemGroupKeyModel = CurrentPersonalityModel.AddCollections<SystemGroupKeyModel>(objSystemGroupKey, objSystemGroupKey.SystemGroupList) as SystemGroupKeyModel;
				_currentSystemGroupKeyModel = localsystemGroupKeyModel;
				localsystemGroupKeyModel.CurrentPersonalityModel = null;
				CurrentElement =_currentSystemGroupKeyModel;
			}
			_baseSetsViewModel = PersonalityDistributor._currentPersViewModel?.baseSetViewModel;
			// Unlike the other constructor this leaves the flag true, so data writes are not
			// copied to the desktop option until a setter or handler that toggles the flag sets it
			// back to false.
			_validationflag= true;
		}
		#region ErrorPanelNavigation Commands
		/// <summary>
		/// Points the error panel at this key as a whole: its own Guid, an empty child guid and no
		/// child object.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel",
				PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
			_errorPanelFields.Element = "System Group Key Options";
			_errorPanelFields.Name = "System Group Key Options";
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.AdditionalErrorString = " for System Group Key #";
			_errorPanelFields.ErrChildObject = null;
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel",
				PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
		}
		#endregion
		#region IHandle Implementation
		/// <summary>
		/// Acts only when the deleted channel is the current pick. The system type selects which
		/// set list to scan, and the pick is cleared if a set of that kind does not contain it. A
		/// system type without a case leaves the pick untouched. ChannelList is raised in every
		/// matching case so the view re-reads the system's channels.
		/// </summary>
		public virtual void Handle(ChannelDeleteEventAggregator channelDeleteEvent)
		{
			if ((SelectedChannel != null) && (SelectedChannel == channelDeleteEvent.Channel))
			{
				// The cast throws if the current system is not a BaseSystem.
				switch (((BaseSystem)SelectedSystem).Type)
				{
				case SystemType.TRUNKED:
					foreach (EDACSGroupSet sets in _baseSetsViewModel.EDACSGroupSets)
					{
						if (!sets.EDACSGroups.Contains(_selectedChannel))
						{
							SelectedChannel = null;
						}
					}
					break;
				case SystemType.CONVENTIONAL:
					foreach (ConvSetViewModel sets in _baseSetsViewModel.ConvFreqSetsList)
					{
						if (!sets.ConvChannels.Contains(_selectedChannel))
						{
							SelectedChannel = null;
						}
					}
					break;
				case SystemType.P25CONVSYS:
					foreach (P25ConvSetViewModel sets in _baseSetsViewModel.P25ConvSets)
					{
						if (!sets.P25ConvChannels.Contains(_selectedChannel))
						{
							SelectedChannel = null;
						}
					}
					break;
				case SystemType.EASYS:
					foreach (EdacsIpGroupSet sets in _baseSetsViewModel.EdacsIpGroupSets)
					{
						if (!sets.EdacsIpGroups.Contains(_selectedChannel))
						{
							SelectedChannel = null;
						}
					}
					break;
				case SystemType.P25TRKSYS:
					foreach (P25GroupSet sets in _baseSetsViewModel.P25GroupSets)
					{
						if (!sets.P25Groups.Contains(_selectedChannel))
						{
							SelectedChannel = null;
						}
					}
					break;
				}
				RaisePropertyChanged("ChannelList");
			}
		}

		/// <summary>
		/// Clears the pick when it is among the deleted set's channels, and the first match ends
		/// the scan. A null or empty channel list changes nothing.
		/// </summary>
		public virtual void Handle(SetDeleteEventAggregator deletedSetChannels)
		{
			if (SelectedChannel != null)
			{
				if (deletedSetChannels != null && ((deletedSetChannels.Channels) != null) && deletedSetChannels.Channels.Count > 0)
				{
					foreach (object channel in deletedSetChannels.Channels)
					{
						if (channel == SelectedChannel)
						{
							SelectedChannel = null;
							break;
						}
					}
				}

			}
			else
				SelectedChannelName = null;
		}
		/// <summary>
		/// Clears the system only when the deleted one is the current pick and SystemList no longer
		/// contains it. Assigning SelectedChannel to itself afterwards re-runs its setter, which
		/// stores the channel data again and re-raises the channel notifications.
		/// </summary>
		public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel",
				"Handle(SystemDeleteEventAggregator^ systemDeleteEvent)");

			if (SelectedSystem != null)
			{
				BaseSystem deletedSystem = (BaseSystem)systemDeleteEvent.System;
				if (((BaseSystem)SelectedSystem) == deletedSystem &&  !SystemList.Contains(_selectedSystem))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel",
				"Handle(SystemDeleteEventAggregator^ systemDeleteEvent)");
		}

		/// <summary>
		/// A picked EDACS IP group is dropped when it leaves ChannelList or its ChannelName becomes
		/// null or empty. Both the view model and the name are cleared.
		/// </summary>
		public virtual void Handle(EdacsIpGrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EdacsIpGrpSetEvent^ modEvent)");

			if (modEvent.EdacsIpGrp == SelectedChannel)
			{
				if (!ChannelList.Contains(SelectedChannel) || string.IsNullOrEmpty(modEvent.EdacsIpGrp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EdacsIpGrpSetEvent^ modEvent)");
		}
		/// <summary>
		/// Same rule as the EDACS IP group handler, applied to EDACS groups.
		/// </summary>
		public virtual void Handle(EDACSGrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSGrpSetEvent^ modEvent)");
			if (modEvent.EDACSGrp == SelectedChannel)
			{
				if (!ChannelList.Contains(SelectedChannel) || string.IsNullOrEmpty(modEvent.EDACSGrp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSGrpSetEvent^ modEvent)");
		}
		/// <summary>
		/// Same rule again, applied to P25 groups.
		/// </summary>
		public virtual void Handle(P25GrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25GrpSetEvent^ modEvent)");
			if (modEvent.P25Grp == SelectedChannel)
			{
				if (!ChannelList.Contains(SelectedChannel) || string.IsNullOrEmpty(modEvent.P25Grp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25GrpSetEvent^ modEvent)");
		}
		/// <summary>
		/// A conventional frequency set change drops a matching pick without checking whether the
		/// channel still exists.
		/// </summary>
		public virtual void Handle(ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvFreqSetEvent^ modEvent)");
			if (modEvent.ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvFreqSetEvent^ modEvent)");
		}
		/// <summary>
		/// As with conventional sets, a P25 conventional set change drops a matching pick
		/// unconditionally.
		/// </summary>
		public virtual void Handle(P25ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvFreqSetEvent^ modEvent)");
			if (modEvent.P25ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvFreqSetEvent^ modEvent)");
		}
		/// <summary>
		/// When the edited group is the current pick, both selections are assigned to themselves.
		/// This re-runs their setters, which reload the stored models from the view models and
		/// raise the notifications. For example, a renamed group keeps its pick, and
		/// SelectedChannelName is re-read showing the new name.
		/// </summary>
		public virtual void Handle(EdacsIpGroup set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EdacsIpGroup^ sys)");
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				// The system goes first. Its setter keeps the channel because the value equals
				// _selectedSystem, but SelectedSystemData clears the channel data if the system
				// model changed, and the next line stores it again.
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EdacsIpGroup^ sys)");
		}
		public virtual void Handle(EDACSGroup set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSGroup^ sys)");
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSGroup^ sys)");
		}
		public virtual void Handle(P25Group set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25Group^ sys)");
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25Group^ sys)");
		}
		public virtual void Handle(P25ConvChannelViewModel set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvChannelViewModel^ sys)");
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvChannelViewModel^ sys)");
		}
		public virtual void Handle(ConvChannelViewModel set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvChannelViewModel^ sys)");
			// Unlike the other channel handlers, this one raises ChannelList on every message, not
			// only for the current pick.
			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			RaisePropertyChanged("ChannelList");
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvChannelViewModel^ sys)");
		}
		public virtual void Handle(EDACSIPSystem edacsIPSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSIPSystem^ sys)");
			// Refreshes both picks when the edited EDACS IP system is the current one, using the
			// same self-assignment as the group handlers.
			if (SelectedSystem != null && SelectedSystem.Equals(edacsIPSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSIPSystem^ sys)");
		}
		public virtual void Handle(EDACSSystem edacsSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSSystem^ sys)");
			if (SelectedSystem != null && SelectedSystem.Equals(edacsSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(EDACSSystem^ sys)");
		}
		public virtual void Handle(BeOnSystem BeonSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(BeOnSystem^ sys)");
			// The flag is held true around the refresh, so the stored system is rewritten without
			// a desktop copy. It is then set to false whatever it held before, and the channel is
			// not re-assigned here.
			_validationflag = true;
			if (SelectedSystem != null && SelectedSystem.Equals(BeonSys))
			{
				SelectedSystem = SelectedSystem; 
			}
			_validationflag= false;
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(BeOnSystem^ sys)");
		}
		public virtual void Handle(P25TrunkSystem P25TrkSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25TrunkSystem^ sys)");
			if (SelectedSystem != null && SelectedSystem.Equals(P25TrkSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25TrunkSystem^ sys)");
		}
		public virtual void Handle(P25ConvSystem P25ConSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvSystem^ sys)");
			// The flag is held true around the refresh and then set to false, as in the BeOn
			// handler, but here the channel is refreshed too.
			_validationflag=true;
			if (SelectedSystem != null && SelectedSystem.Equals(P25ConSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
		_validationflag=false;
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(P25ConvSystem^ sys)");
		}
		public virtual void Handle(ConvSystem ConSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvSystem^ sys)");
			if (SelectedSystem != null && SelectedSystem.Equals(ConSys))
			{
				// Here the flag is toggled only when the system matches, so a non-matching message
				// leaves it as it was.
				_validationflag=true;
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
				_validationflag=false;
			}
			Logger.TraceExitMethod(Logger.ScreenType.MODEL, "SystemGroupKeyViewModel", "Handle(ConvSystem^ sys)");
		}
		#endregion
		#region LSBObjects
		/// <summary>
		/// Built fresh on each read from the personality's systems. Hidden systems are left out
		/// unless one is the stored SystemModel, so a hidden pick stays listed. The cast throws if
		/// an entry is not a SystemModel.
		/// </summary>
		public ObservableCollection<object> SystemList
		{
			get
			{
				ObservableCollection<object> systemCollection = new ObservableCollection<object>();
				foreach (DataElementModel data in CurrentPersonalityModel.SystemsList)
				{
					object objData = data;
					SystemModel sys = (SystemModel)objData;
					if (!sys.IsHidden || SelectedSystemData == sys)
						systemCollection.Add(objData);
				}
				return systemCollection;
			}
		}
		/// <summary>
		/// Holds the system view model bound in the UI and switches on its full type name. A
		/// non-null value of an unlisted type changes nothing stored; only the notifications at the
		/// end fire.
		/// </summary>
		public object SelectedSystem
		{
			get { return _selectedSystem; }
			set
			{
				if (value != null)
				{
					switch (value.GetType().ToString())
					{
					case "RPM2_ViewModel.BeOnSystem":
					case "RPM2_ViewModel.OpenSkySystem":
					case "RPM2_ViewModel.MCPTTSystem":
						IsSystemChannelEnable =true;
						if (_selectedSystem != null)
						{
							SelectedChannel = null;
						}
						_validationflag= true;
						SelectedSystemData = null;
						_validationflag = false;
						_selectedSystem =null;
						break;
					// For these types the channel is cleared only when the system actually
					// changes. For example, choosing the same ConvSystem again keeps its channel,
					// while choosing another clears it. Because the flag is true while
					// SelectedSystemData is written, a pick made here updates the key model but
					// not the desktop option entry.
					case "RPM2_ViewModel.ConvSystem":
					case "RPM2_ViewModel.P25ConvSystem":
					case "RPM2_ViewModel.P25TrunkSystem":
					case "RPM2_ViewModel.EDACSSystem":
					case "RPM2_ViewModel.EDACSIPSystem":
						IsSystemChannelEnable = true;
						if (_selectedSystem !=value)
						{
							SelectedChannel= null;
						}
						_validationflag= true;
						SelectedSystemData= ((BaseSystem)value).CurrentSystemModel;
						_validationflag=false;
						_selectedSystem =value;
						break;
					}
				}
				else if (_selectedSystem != null)
				{
					// A null value clears a chosen system, its channel and the stored system.
					SelectedChannel = null;
					_validationflag = true;
					SelectedSystemData = null;
					_validationflag = false;
					_selectedSystem = null;
				}
				// These four notifications fire on every assignment, including null and unlisted
				// types, so bindings re-read the channel list and completeness.
				NotifyOfPropertyChange("SelectedSystem");
				NotifyOfPropertyChange("ChannelList");
				NotifyOfPropertyChange("SelectedChannel");
				NotifyOfPropertyChange("InComplete");
			}
		}
		/// <summary>
		/// Reads and writes the key model's system. A value that is not a SystemModel is stored as
		/// null by the as cast. A value different from the stored one first clears the channel
		/// data, so a channel of the old system is not kept.
		/// </summary>
		public object SelectedSystemData
		{
			get { return CurrentSystemGroupKeyModel.SelectedSystem; }
			set
			{				
				if (CurrentSystemGroupKeyModel.SelectedSystem != value)
				{
					SelectedChannelData= null;
				}					
				CurrentSystemGroupKeyModel.SelectedSystem= value as SystemModel;

				if (!_validationflag)
				{
					// Order is one-based in the key model and zero-based in the desktop option's
					// SystemGroupList, so Order "3" maps to index 2. Convert.ToInt32 throws on a
					// non-numeric Order, and the indexer throws when the index falls outside the
					// list.
					int grpkeyindex= Convert.ToInt32(CurrentSystemGroupKeyModel.Order) - 1;
					DesktopOptionModel objDesktopOption= CurrentPersonalityModel.CreateOption<DesktopOptionsModel>(ViewModelEnum.DesktopConfigurationViewModel).SystemGroupList[grpkeyindex]as DesktopOptionModel;
					objDesktopOption.SelectedSystem = CurrentSystemGroupKeyModel.SelectedSystem;
				}
				RaisePropertyChanged("SelectedSystemData");							
				NotifyOfPropertyChange("SelectedSystemName");
				NotifyOfPropertyChange("SelectedChannelData");
				NotifyOfPropertyChange("InComplete");
			}
		}
		/// <summary>
		/// While a system is stored, the list is rebuilt from it on each read, replacing whatever
		/// was assigned. The stored list, null until assigned or rebuilt, is returned only when no
		/// system is stored.
		/// </summary>
		public ObservableCollection<object> ChannelList
		{
			get { if (SelectedSystemData != null)
				{
					_channelList = GetChannelsFromSystem(SelectedSystemData);
				}
				return _channelList;
			}
			set { _channelList = value; RaisePropertyChanged("ChannelList"); }
		}

		public object SelectedChannel
		{
			get { return _selectedChannel; }
			set
			{
				// A null value clears the channel and the stored channel data. Unlisted types
				// change nothing stored; only the notifications fire.
				if ( value != null)
				{

					switch (value.GetType().ToString())
					{

					case "RPM2_ViewModel.ConvChannelViewModel":
					case "RPM2_ViewModel.P25ConvChannelViewModel":
					case "RPM2_ViewModel.P25Group":
					case "RPM2_ViewModel.EDACSGroup":
					case "RPM2_ViewModel.EdacsIpGroup":
						// The data is written before _selectedChannel changes, so notifications
						// raised inside SelectedChannelData still see the old pick. The
						// RaisePropertyChanged below reports the new one.
						_validationflag=true;
						// The channel view model's CurrentElement is what the key stores; the as
						// cast in SelectedChannelData turns anything that is not a
						// ChildDataElementModel into null.
						SelectedChannelData = ((ErrorModelBase)value).CurrentElement;
						_validationflag = false;
						_selectedChannel=value;
						break;
			        }
				}
				else
				{
					_validationflag = true;
					SelectedChannelData = null;
					_validationflag = false;
					_selectedChannel = null;
				}
				RaisePropertyChanged("SelectedChannel");
				NotifyOfPropertyChange("InComplete");
				NotifyOfPropertyChange("SelectedChannelName");
			}
		}
		/// <summary>
		/// Writes the key model's channel. With the flag false, it also copies the channel into the
		/// desktop option at index Order minus one, in the same way as SelectedSystemData.
		/// </summary>
		public object SelectedChannelData
		{
			get { return CurrentSystemGroupKeyModel.SelectedChannel; }
			set
			{					
				if (value == null)
				{
					CurrentSystemGroupKeyModel.SelectedChannel= null;
				}
				else
				{
					CurrentSystemGroupKeyModel.SelectedChannel= value as ChildDataElementModel;
				}
				
				if (!_validationflag)
				{
					int grpkeyindex= Convert.ToInt32(CurrentSystemGroupKeyModel.Order) - 1;
					DesktopOptionModel objDesktopOption= CurrentPersonalityModel.CreateOption<DesktopOptionsModel>(ViewModelEnum.DesktopConfigurationViewModel).SystemGroupList[grpkeyindex]as DesktopOptionModel;
					objDesktopOption.SelectedChannel= CurrentSystemGroupKeyModel.SelectedChannel;
				}
				RaisePropertyChanged("SelectedChannelData");
				if (_validationflag)
				{
					NotifyOfPropertyChange("SelectedChannel");
				}
				else
				{
					RaisePropertyChanged("SelectedChannel");
				}
				NotifyOfPropertyChange("SelectedChannelName");
				NotifyOfPropertyChange("InComplete");
			}
		}
		/// <summary>
		/// Returns the name of the stored system, or an empty string when none is stored or it is
		/// not a DataElementModel. The setter only keeps a backing field, which the getter does not
		/// read.
		/// </summary>
		public string SelectedSystemName
		{
			get { if (SelectedSystemData != null)
				{
					DataElementModel objData = SelectedSystemData as DataElementModel;
					if (objData != null) return objData.Name; else return string.Empty;
				}
				else return string.Empty;
			}
			set { _selectedSystemName = value; NotifyOfPropertyChange("SelectedSystemName"); }
		}
		/// <summary>
		/// Shows the channel as its one-based position in its parent set, padded to four digits,
		/// followed by its name. For example, the fifth entry named Fire gives "0005 Fire". A
		/// channel missing from its set gives "0000", and no channel or a non-child value gives a
		/// single space. The cast throws if the parent is not a SetModel.
		/// </summary>
		public string SelectedChannelName
		{
			get { if (SelectedChannelData != null)
				{
					ChildDataElementModel objChild= SelectedChannelData as ChildDataElementModel;
					if ( objChild!= null)
					{
						int chnllstcnt = ((SetModel)objChild.ParentModel).ListOfChannelOrGroup.IndexOf(objChild)+1;
						return chnllstcnt.ToString("0000")  + " " + objChild.Name;
					}
				}				
				return  " ";					
			}
			set { _selectedChannelName = value; NotifyOfPropertyChange("SelectedChannelName"); }
		}
		/// <summary>
		/// Stored as a string in the key model. The getter parses it, so a non-numeric string
		/// throws, and the setter writes the decimal form back.
		/// </summary>
		public int Order
		{
			get { return Convert.ToInt32(CurrentSystemGroupKeyModel.Order); }
			set
			{
				_order= value;
				int chnllstcnt = value;
				CurrentSystemGroupKeyModel.Order= chnllstcnt.ToString();
				NotifyOfPropertyChange("Order");
			}
		}
		/// <summary>
		/// Each read publishes this view model on the event aggregator before checking errors, so
		/// every binding refresh sends a message. The value is true when _errors holds any entry.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get {
				_eventAggregator.Publish(this);
				_inComplete = _errors != null && _errors.Count > 0;
				return _inComplete;			
			}
		}
		/// <summary>
		/// Excluded from YAML output like the other view-only flags; each set notifies the binding.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsSystemChannelEnable
		{
			get
			{
				return _sysChannelEnable;
			}
			set
			{
				_sysChannelEnable = value;
				NotifyOfPropertyChange("IsSystemChannelEnable");
			}
		}
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsHidden
		{
			get
			{
				return _isHidden;
			}
			set
			{
				_isHidden = value;
				NotifyOfPropertyChange("IsHidden");
			}
		}

		/// <summary>
		/// Null when the parameterless constructor could not obtain the keys option; every system
		/// and channel data property dereferences it.
		/// </summary>
		public SystemGroupKeyModel CurrentSystemGroupKeyModel
		{
			get
			{
				return _currentSystemGroupKeyModel;
			}
		}
		#endregion
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}
		void CheckInComplete()
		{
			_inComplete = (_errors != null && _errors.Count > 0);
			_eventAggregator.Publish(this);
			NotifyOfPropertyChange("InComplete");
		}
		/// <summary>
		/// Returns a new collection with every child of the system's set, in set order. It returns
		/// an empty collection when the system is null or has no set. The cast throws for a value
		/// that is not a SystemModel, which the SelectedSystemData setter avoids by storing only a
		/// SystemModel or null.
		/// </summary>
		private ObservableCollection<object> GetChannelsFromSystem(object objSys)
		{
			ObservableCollection<object> ChannelCollection = new ObservableCollection<object>();
			if(objSys == null) return ChannelCollection;
			SystemModel sys = (SystemModel)objSys;
			{
				if (sys.SystemsSet != null)
				{
					foreach (ChildDataElementModel child in sys.SystemsSet.ListOfChannelOrGroup)
					{
						ChannelCollection.Add(child);
					}
				}
			}
			return ChannelCollection;
		}
		private void ErrCountChanged(object Sender, EventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ErrCountChanged(Object^ Sender, EventArgs^ e)");
			CheckInComplete();
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ErrCountChanged(Object^ Sender, EventArgs^ e)");
		}
		private void P25ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^ e)");

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS && !SystemList.Contains(_selectedSystem))
			{
				SelectedSystem = null;
				RaisePropertyChanged("SelectedSystem");
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^ e)");
		}
		private void ConvSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (SelectedSystem != null &&  (((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL) && !SystemList.Contains(_selectedSystem))
			{
				SelectedSystem = null;
				RaisePropertyChanged("SelectedSystem");
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void P25TrunkSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25TrunkSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (SelectedSystem != null &&  (((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS) && !SystemList.Contains(_selectedSystem))
			{
				SelectedSystem = null;
				RaisePropertyChanged("SelectedSystem");
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25TrunkSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void EDACSSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EDACSSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (SelectedSystem != null &&  (((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED) && !SystemList.Contains(_selectedSystem))
			{
				SelectedSystem = null;
				RaisePropertyChanged("SelectedSystem");
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EDACSSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void EdacsIpSystemCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EdacsIpSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (SelectedSystem != null &&  (((BaseSystem)SelectedSystem).Type == SystemType.EASYS) && !SystemList.Contains(_selectedSystem))
			{
				SelectedSystem = null;
				RaisePropertyChanged("SelectedSystem");
				SelectedChannel = SelectedChannel;
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EdacsIpSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}

		private void GroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "GroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (_selectedChannel != null &&  (((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS))
			{
				// The pick is cleared when no group set contains it.
				if (!_baseSetsViewModel.P25GroupSets.Any(sets => sets.P25Groups.Contains(_selectedChannel)))
				{
					SelectedChannel = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "GroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void EDACSGroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EDACSGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (_selectedChannel != null &&  (((BaseSystem)SelectedSystem).Type ==SystemType.TRUNKED))
			{
				if (!_baseSetsViewModel.EDACSGroupSets.Any(sets => sets.EDACSGroups.Contains(_selectedChannel)))
				{
					SelectedChannel = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EDACSGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void EdacsIpGroupSetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs  e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EdacsIpGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (_selectedChannel != null && (((BaseSystem)SelectedSystem).Type == SystemType.EASYS))
			{
				if (!_baseSetsViewModel.EdacsIpGroupSets.Any(sets => sets.EdacsIpGroups.Contains(_selectedChannel)))
				{
					SelectedChannel = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "EdacsIpGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void ConvChannelCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");			
			if (_selectedChannel != null && (((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL))
			{

				if (!_baseSetsViewModel.ConvFreqSetsList.Any(sets => sets.ConvChannels.Contains(_selectedChannel)))
				{
					SelectedChannel = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		private void P25ConvChannelCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			if (_selectedChannel != null && (((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS))
			{

				if (!_baseSetsViewModel.P25ConvSets.Cast<P25ConvSetViewModel>().Any(sets => sets.P25ConvChannels.Contains(_selectedChannel)))
				{
					SelectedChannel = null;
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.VIEWMODEL, "SystemGroupKeyViewModel", "P25ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}

		#region Fields

		/// <summary>
		/// While true, SelectedSystemData and SelectedChannelData update only the key model and
		/// leave the desktop option entry alone. In this class every place that sets it true sets
		/// it false right after, except the parameterless constructor.
		/// </summary>
		public bool _validationflag;

		bool _sysChannelEnable;
		string _itemsCount;
		bool _inComplete;
		bool _isHidden;
		/// <summary>
		/// These hold the view models bound in the UI; the matching models live in the key model
		/// and are read through the data properties.
		/// </summary>
		object _selectedChannel;
		object _selectedSystem;
		string _selectedSystemName;
		string _selectedChannelName;
		ObservableCollection<object> _channelList;
		int _order;
		/// <summary>
		/// Source of the set lists that the channel delete handler scans.
		/// </summary>
		private BaseSetsViewModel _baseSetsViewModel;
		private SystemGroupKeyModel _currentSystemGroupKeyModel;
		
		#endregion
	}
}
