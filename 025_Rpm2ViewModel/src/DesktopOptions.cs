/*
 * Binds one desktop-options entry, a system plus one of its channels or groups, to a personality
 * model and keeps that choice valid as systems, channels and sets change elsewhere. The view-model
 * choices (SelectedSystem, SelectedChannel) are kept in private fields. Their model counterparts
 * are stored on the wrapped DesktopOptionModel and, unless _validationflag is set, also copied
 * into the SystemGroupKeyModel at position Order - 1. The Caliburn.Micro Handle methods react to
 * published messages in one of two ways: they clear the selection when the chosen item was deleted
 * or dropped from its list, or they reassign the selection to itself so the setters refresh model
 * data and raise change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Markup;
using RPM2_Utilities;
using System.Windows.Controls;
using RPM2_Model;
using System.Dynamic;
using System.Resources;
using System.Windows.Resources;


namespace RPM2_ViewModel
{
	public class DesktopOptions : ErrorModelBase, Caliburn.Micro.IHandle<ConvSystem>, Caliburn.Micro.IHandle<P25ConvSystem>, Caliburn.Micro.IHandle<P25TrunkSystem>, Caliburn.Micro.IHandle<ConvChannelViewModel>, Caliburn.Micro.IHandle<P25ConvChannelViewModel>, Caliburn.Micro.IHandle<P25Group>, Caliburn.Micro.IHandle<P25ConvFreqSetEvent>, Caliburn.Micro.IHandle<ConvFreqSetEvent>, Caliburn.Micro.IHandle<P25GrpSetEvent>, Caliburn.Micro.IHandle<SystemDeleteEventAggregator>, Caliburn.Micro.IHandle<ChannelDeleteEventAggregator>, Caliburn.Micro.IHandle<SetDeleteEventAggregator>, Caliburn.Micro.IHandle<EDACSSystem>, Caliburn.Micro.IHandle<EDACSGroup>, Caliburn.Micro.IHandle<EDACSGrpSetEvent>, Caliburn.Micro.IHandle<EdacsIpGrpSetEvent>, Caliburn.Micro.IHandle<EDACSIPSystem>, Caliburn.Micro.IHandle<EdacsIpGroup>, Caliburn.Micro.IHandle<BeOnSystem>
	{
	#region Private Data Members
		/// <summary>
		/// When true, the SelectedSystemData and SelectedChannelData setters skip writing into the
		/// system group key list. The SelectedChannelData setter also then notifies SelectedChannel
		/// with NotifyOfPropertyChange instead of RaisePropertyChanged. Several Handle methods set
		/// it for a moment and then restore the earlier value.
		/// </summary>
		private bool _validationflag = false;
		private bool _sysChannelEnable;
		private string _itemsCount;
		private bool _inComplete;
		private bool _isHidden;
		/// <summary>
		/// Holds the channel or group view model, not the model element; the model element is kept
		/// on the wrapped DesktopOptionModel through SelectedChannelData.
		/// </summary>
		private object _selectedChannel;
		/// <summary>
		/// Holds the system view model; the SelectedSystem setter keeps it null for BeOn and
		/// OpenSky systems.
		/// </summary>
		private object _selectedSystem;
		private string _selectedSystemName;
		private string _selectedChannelName;
		/// <summary>
		/// Cache filled by the ChannelList getter whenever a system model is selected.
		/// </summary>
		private System.Collections.ObjectModel.ObservableCollection<object> _channelList;
		private int _order;
		/// <summary>
		/// Read by the delete and collection-change handlers to check whether the selected channel
		/// still belongs to a set.
		/// </summary>
		private BaseSetsViewModel _baseSetsViewModel;
		/// <summary>
		/// The model entry that every Selected...Data property and Order read from and write to.
		/// </summary>
		private DesktopOptionModel _currentDesktopOptionschild;
		#endregion

	#region Constructors And Destructor
		/// <summary>
		/// Wraps an existing model entry. Because the flag is false, later selection changes are
		/// written through to the matching system group key.
		/// </summary>
		public DesktopOptions(DesktopOptionModel SystemGroupKey) : base(SystemGroupKey)
		{
			_currentDesktopOptionschild = SystemGroupKey;
			IsSystemChannelEnable = true;
			_validationflag = false;
		}//End of constructor

		/// <summary>
		/// Creates a new entry by asking the personality model for the DesktopOptionsModel and
		/// adding a DesktopOptionModel to its SystemGroupList. If the options model is null,
		/// _currentDesktopOptionschild stays null.
		/// </summary>
		public DesktopOptions()
		{
			DesktopOptionsModel theDesktopOptionsModel = CurrentPersonalityModel.CreateOption<DesktopOptionsModel>(ViewModelEnum.DesktopOptions);
			if (theDesktopOptionsModel != null)
			{
				// AddCollections is cast with 'as', so a result of any other type becomes null
				// here.
				_currentDesktopOptionschild = CurrentPersonalityModel.AddCollections<DesktopOptionModel>(theDesktopOptionsModel, theDesktopOptionsModel.SystemGroupList) as DesktopOptionModel;
				// The entry's link back to the personality model is cleared right after it is
				// created. CurrentElement is then pointed at the entry, as this view model's base
				// class expects.
				_currentDesktopOptionschild.CurrentPersonalityModel = null;
				CurrentElement = _currentDesktopOptionschild;
			}
			// Set to true so that selections made on an entry built this way are not copied into
			// the system group key list.
			_validationflag = true;
		}//End of constructor

		#endregion

	#region Public Methods
		/// <summary>
		/// Fills the shared error-panel fields with fixed labels and this object's Guid. The error
		/// panel can then tie messages to this entry without a child object.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()"});

			_errorPanelFields.Element = "Desktop Options";
			_errorPanelFields.Name = "Desktop Options";
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ChildGuid = "";
			// The leading space and trailing "#" mean the text reads as a suffix that is followed
			// by a key number.
			_errorPanelFields.AdditionalErrorString = " for System Group Key #";
			_errorPanelFields.ErrChildObject = null;

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()"});
		}
	#endregion

	#region Handle Methods
		/// <summary>
		/// Runs only when the deleted channel is the very object selected (reference comparison).
		/// The selection is then checked against the set lists of the selected system's type.
		/// </summary>
		public virtual void Handle(ChannelDeleteEventAggregator channelDeleteEvent)
		{
			if (SelectedChannel != null)
			{
				if (SelectedChannel == channelDeleteEvent.Channel)
				{
					// SelectedSystem is cast to BaseSystem. The switch picks which set lists to
					// check, and an unknown type leaves the selection as it is.
					switch (((BaseSystem)SelectedSystem).Type)
					{
						case SystemType.CONVENTIONAL:
						{
							BaseSetsViewModel baseSetsViewModel = _baseSetsViewModel;
							if (baseSetsViewModel != null && baseSetsViewModel.ConvFreqSetsList != null)
							{
                                // The selection is cleared as soon as any one set lacks it. It is
                                // also cleared when there is no sets view model or no list at all.
                                foreach (ConvSetViewModel theConvSetViewModel in _baseSetsViewModel.ConvFreqSetsList)
								{
									if (!theConvSetViewModel.ConvChannels.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}
						}
						break;
					case SystemType.P25CONVSYS:
						{
							BaseSetsViewModel baseSetsViewModel2 = _baseSetsViewModel;
							if (baseSetsViewModel2 != null && baseSetsViewModel2.P25ConvSets != null)
							{
								foreach (object obj in _baseSetsViewModel.P25ConvSets)
								{
									if (!((P25ConvSetViewModel)obj).P25ConvChannels.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}
						}
						break;
					// Trunked systems are checked against both the EDACS group sets and the EDACS
					// IP group sets. Clearing through either check leaves the channel cleared.
					case SystemType.TRUNKED:
						{
							BaseSetsViewModel baseSetsViewModel3 = _baseSetsViewModel;
							if (baseSetsViewModel3 != null && baseSetsViewModel3.EDACSGroupSets != null)
							{
                                foreach (EDACSGroupSet theEDACSGroupSet in _baseSetsViewModel.EDACSGroupSets)
								{
									if (!theEDACSGroupSet.EDACSGroups.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}

							// This second check runs even when the first one has already cleared
							// the selection. Clearing an already null selection again only repeats
							// the notifications.
							BaseSetsViewModel edacsIpSetsViewModel = _baseSetsViewModel;
							if (edacsIpSetsViewModel != null && edacsIpSetsViewModel.EdacsIpGroupSets != null)
							{
                                foreach (EdacsIpGroupSet theEdacsIpGroupSet in _baseSetsViewModel.EdacsIpGroupSets)
								{
									if (!theEdacsIpGroupSet.EdacsIpGroups.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}
						}
						break;
					case SystemType.P25TRKSYS:
						{
							BaseSetsViewModel baseSetsViewModel4 = _baseSetsViewModel;
							if (baseSetsViewModel4 != null && baseSetsViewModel4.P25GroupSets != null)
							{
                                foreach (P25GroupSet theP25GroupSet in _baseSetsViewModel.P25GroupSets)
								{
									if (!theP25GroupSet.P25Groups.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}
						}
						break;
					case SystemType.EASYS:
						{
							BaseSetsViewModel baseSetsViewModel5 = _baseSetsViewModel;
							if (baseSetsViewModel5 != null && baseSetsViewModel5.EdacsIpGroupSets != null)
							{
                                foreach (EdacsIpGroupSet theEdacsIpGroupSet in _baseSetsViewModel.EdacsIpGroupSets)
								{
									if (!theEdacsIpGroupSet.EdacsIpGroups.Contains(_selectedChannel))
									{
										SelectedChannel = null;
									}
								}
							}
							else
							{
								SelectedChannel = null;
							}
						}
						break;
					default:
						break;
					}
					// Tells the view to re-read the channel list, which the getter rebuilds from
					// the selected system model.
					RaisePropertyChanged("ChannelList");
				}
			}
		}

		/// <summary>
		/// Clears the selection if it is one of the channels removed with a deleted set; the loop
		/// stops at the first match.
		/// </summary>
		public virtual void Handle(SetDeleteEventAggregator deletedSetChannels)
		{
			if (SelectedChannel != null)
			{
				if (deletedSetChannels != null && deletedSetChannels.Channels != null && deletedSetChannels.Channels.Count > 0)
				{
                    foreach (object theCurrentElement in deletedSetChannels.Channels)
					{
						// Reference comparison: only the same object instance matches, not an
						// equal copy.
						if (theCurrentElement == SelectedChannel)
						{
							SelectedChannel = null;
							break;
						}
					}
				}
			}
			else
			{
				// With no channel selected, this only stores the backing field and notifies. The
				// SelectedChannelName getter derives its text from SelectedChannelData, so the
				// displayed name comes from there.
				SelectedChannelName = null;
			}
		}

		/// <summary>
		/// Clears the system only when the deleted system is the selected one and SystemList no
		/// longer contains it.
		/// </summary>
		public virtual void Handle(SystemDeleteEventAggregator systemDeleteEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(SystemDeleteEventAggregator^ systemDeleteEvent)"});

			if (SelectedSystem != null)
			{
				BaseSystem sysToBeDeleted = (BaseSystem)systemDeleteEvent.System;					
				if ((BaseSystem)SelectedSystem == sysToBeDeleted)
				{
					// SystemList is built anew from the personality model on each read, so this
					// check sees the current systems.
					if (!(SystemList.Contains(_selectedSystem)))
					{
						SelectedSystem = null;
						RaisePropertyChanged("SelectedSystem");
						// Setting SelectedSystem to null has already cleared the channel, so this
						// reassigns null. That re-runs the null branch and raises the channel
						// notifications again.
						SelectedChannel = SelectedChannel;
					}
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(SystemDeleteEventAggregator^ systemDeleteEvent)"});
		}

		/// <summary>
		/// Drops the selected EDACS IP group after an edit if it has left ChannelList or its
		/// ChannelName is now null or empty.
		/// </summary>
		public virtual void Handle(EdacsIpGrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EdacsIpGrpSetEvent^ modEvent)"});

			if (modEvent.EdacsIpGrp == SelectedChannel)
			{
				// Either condition alone is enough: a group still in the list but with an empty
				// name is cleared too.
				if (!(ChannelList.Contains(SelectedChannel)) || string.IsNullOrEmpty(modEvent.EdacsIpGrp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EdacsIpGrpSetEvent^ modEvent)"});
		}

		public virtual void Handle(EDACSGrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSGrpSetEvent^ modEvent)"});

			if (modEvent.EDACSGrp == SelectedChannel)
			{
				if (!(ChannelList.Contains(SelectedChannel)) || string.IsNullOrEmpty(modEvent.EDACSGrp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSGrpSetEvent^ modEvent)"});
		}

		public virtual void Handle(P25GrpSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25GrpSetEvent^ modEvent)"});

			if (modEvent.P25Grp == SelectedChannel)
			{
				if (!(ChannelList.Contains(SelectedChannel)) || string.IsNullOrEmpty(modEvent.P25Grp.ChannelName))
				{
					SelectedChannel = null;
					SelectedChannelName = null;
				}		
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25GrpSetEvent^ modEvent)"});
		}

		/// <summary>
		/// Unlike the group-set events, this clears the selection whenever the edited channel is
		/// the selected one, with no check on the list or the name.
		/// </summary>
		public virtual void Handle(ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvFreqSetEvent^ modEvent)"});

			if (modEvent.ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvFreqSetEvent^ modEvent)"});
		}

		public virtual void Handle(P25ConvFreqSetEvent modEvent)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvFreqSetEvent^ modEvent)"});

			if (modEvent.P25ConvChannel == SelectedChannel)
			{
				SelectedChannel = null;
				SelectedChannelName = null;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvFreqSetEvent^ modEvent)"});
		}

		/// <summary>
		/// When the published group is the selected one, the selection is reassigned to itself. The
		/// setter then re-reads CurrentElement into SelectedChannelData and raises the channel
		/// notifications.
		/// </summary>
		public virtual void Handle(EdacsIpGroup set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EdacsIpGroup^ sys)"});

			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				// Reassigning the same supported system keeps the channel, because the setter only
				// clears it when the system instance changes. It also refreshes SelectedSystemData
				// from CurrentSystemModel.
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EdacsIpGroup^ sys)"});
		}

		public virtual void Handle(EDACSGroup set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSGroup^ sys)"});

			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSGroup^ sys)"});
		}

		public virtual void Handle(P25Group set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25Group^ sys)"});

			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25Group^ sys)"});
		}

		public virtual void Handle(P25ConvChannelViewModel set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvChannelViewModel^ sys)"});

			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvChannelViewModel^ sys)"});
		}

		/// <summary>
		/// Works like the other channel handlers, but raises ChannelList on every message, even
		/// when a different channel was published.
		/// </summary>
		public virtual void Handle(ConvChannelViewModel  set)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvChannelViewModel^ sys)"});

			if (SelectedChannel != null && SelectedChannel.Equals(set))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			// Runs outside the equality check, so any published conventional channel makes the
			// view re-read the channel list.
			RaisePropertyChanged("ChannelList");

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvChannelViewModel^ sys)"});
		}

		/// <summary>
		/// Refreshes the selection when the published EDACS IP system is the selected one.
		/// _validationflag is not changed here, so on an entry built with a model the refresh also
		/// writes through to the system group key.
		/// </summary>
		public virtual void Handle(EDACSIPSystem  edacsIPSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSIPSystem^ sys)"});

			if (SelectedSystem != null && SelectedSystem.Equals(edacsIPSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSIPSystem^ sys)"});
		}

		public virtual void Handle(EDACSSystem  edacsSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSSystem^ sys)"});

			if (SelectedSystem != null && SelectedSystem.Equals(edacsSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(EDACSSystem^ sys)"});
		}

		/// <summary>
		/// Only the system is reassigned here. The SelectedSystem setter stores no BeOn system and
		/// sets _selectedSystem to null for one, so a match depends on how Equals compares the
		/// stored selection.
		/// </summary>
		public virtual void Handle(BeOnSystem BeonSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(BeOnSystem^ sys)"});

			// The flag is forced on so that the refresh does not write into the system group key
			// list.
			bool wasValidating = _validationflag;
			_validationflag = true;
			if (SelectedSystem != null && SelectedSystem.Equals(BeonSys))
			{
				SelectedSystem = SelectedSystem;
			}
			// The earlier value is restored afterwards, so an entry built with a model goes back
			// to writing through.
			_validationflag = wasValidating;

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(BeOnSystem^ sys)"});
		}

		public virtual void Handle(P25TrunkSystem P25TrkSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25TrunkSystem^ sys)"});

			if (SelectedSystem != null && SelectedSystem.Equals(P25TrkSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25TrunkSystem^ sys)"});
		}

		/// <summary>
		/// Same refresh as the trunked handler, but done with _validationflag forced on and then
		/// restored, so nothing is written to the system group key.
		/// </summary>
		public virtual void Handle(P25ConvSystem P25ConSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvSystem^ sys)"});

			bool wasValidating = _validationflag;
			_validationflag = true;
			if (SelectedSystem != null && SelectedSystem.Equals(P25ConSys))
			{
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
			}
			_validationflag = wasValidating;


			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(P25ConvSystem^ sys)"});
		}

		/// <summary>
		/// Here the flag is raised only inside the match, so an unrelated conventional system
		/// leaves it untouched.
		/// </summary>
		public virtual void Handle(ConvSystem ConSys)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvSystem^ sys)"});

			if (SelectedSystem != null && SelectedSystem.Equals(ConSys))
			{
				bool wasValidating = _validationflag;
				_validationflag = true;
				SelectedSystem = SelectedSystem;
				SelectedChannel = SelectedChannel;
				_validationflag = wasValidating;
			}

			Logger.TraceExitMethod(Logger.ScreenType.SetupTree, "DesktopOptions", new Object[]{"Handle(ConvSystem^ sys)"});
		}
	#endregion

	#region Public Properties
		/// <summary>
		/// Builds a new list on every read: all personality systems except OpenSky ones, and hidden
		/// systems only when one is the currently selected system model. Each element is cast to
		/// SystemModel, so any other element type throws.
		/// </summary>
		public ObservableCollection<Object> SystemList
		{
			get
			{
				ObservableCollection<object> ReturnList = new ObservableCollection<Object>();
				foreach (DataElementModel Object in CurrentPersonalityModel.SystemsList)
				{
					SystemModel System = (SystemModel)Object;

					if (System.Type != ModelSystemType.OPENSKYSYS)
					{
						// Keeps a hidden system in the list while it is selected. Example: a
						// system that becomes hidden after selection stays visible in this list
						// until another system is chosen.
						if (System.IsHidden == false || SelectedSystemData == System)
						{
							ReturnList.Add(Object);
						}
					}
				}

				return ReturnList;
			}
		}

		/// <summary>
		/// Accepts only known system view model types, matched by full type name. Renaming or
		/// moving these classes to another namespace would make the setter ignore them silently.
		/// </summary>
		public object SelectedSystem
		{
			get
			{
				return _selectedSystem;
			}

			set
			{
				if (value != null)
				{
					// BeOn and OpenSky systems clear the selection instead of storing it. The
					// channel is cleared only if some system was selected before.
					if (value.GetType().ToString() == "RPM2_ViewModel.BeOnSystem" || value.GetType().ToString() == "RPM2_ViewModel.OpenSkySystem")
					{
						IsSystemChannelEnable = true;
						if (_selectedSystem != null)
							SelectedChannel = null;
						SelectedSystemData = null;
						_selectedSystem = null;
					}
					else if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem" || value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem" || value.GetType().ToString() == "RPM2_ViewModel.EDACSIPSystem")
					{
						// For the five supported types, the channel is cleared only when the
						// instance changes, and it is cleared before the model data is replaced.
						// The view model is stored last.
						IsSystemChannelEnable = true;
						if (_selectedSystem != value)
							SelectedChannel = null;
						SelectedSystemData = ((BaseSystem)value).CurrentSystemModel;
						_selectedSystem = value;
					}
					else
					{
						// Values of any other type are ignored with no notification, so the
						// previous selection stays. A null value clears a chosen system, its
						// channel and the stored system data.
						return;
					}
				}
				else if (_selectedSystem != null)
				{
					// Clearing a selected system clears its channel and model data first. Setting
					// null when nothing is selected changes nothing but still raises the four
					// notifications.
					SelectedChannel = null;
					SelectedSystemData = null;
					_selectedSystem = null;
				}
				// Reached by every accepted value, including null, so views re-read the channel
				// list and the incomplete state after each change.
				NotifyOfPropertyChange("SelectedSystem");
				NotifyOfPropertyChange("ChannelList");
				NotifyOfPropertyChange("SelectedChannel");
				NotifyOfPropertyChange("InComplete");
			}
		}

		/// <summary>
		/// The model-level system, stored on the wrapped entry. Setting it also copies the value
		/// into the system group key whose position is Order - 1.
		/// </summary>
		public object SelectedSystemData
		{
			get
			{
				return CurrentDesktopOptionschild.SelectedSystem;
			}

			set
			{
				// Reference comparison: the stored channel is cleared only when a different system
				// model arrives.
				if (CurrentDesktopOptionschild.SelectedSystem != value)
				{
					SelectedChannelData = null;
				}

				// A value that is not a SystemModel is stored as null.
				CurrentDesktopOptionschild.SelectedSystem = value as SystemModel;

				// Example: Order "3" gives index 2, the third system group key. An Order of "0",
				// or a null string, which Convert.ToInt32 reads as 0, gives index -1.
				if (!_validationflag)
				{
					int MyIndex = Convert.ToInt32(CurrentDesktopOptionschild.Order) - 1;
					SystemGroupKeyModel MyDesktopOptionSyStemGroupkey = CurrentPersonalityModel.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys).SystemGroupList[MyIndex] as SystemGroupKeyModel;
					MyDesktopOptionSyStemGroupkey.SelectedSystem = CurrentDesktopOptionschild.SelectedSystem;
				}

				RaisePropertyChanged("SelectedSystemData");
				NotifyOfPropertyChange("SelectedSystemName");
				NotifyOfPropertyChange("SelectedChannelData");
				NotifyOfPropertyChange("InComplete");
			}
		}

		/// <summary>
		/// Rebuilt from the system model on each read while one is selected. With no system model,
		/// this returns whatever _channelList last held, which is null until it is first set or
		/// computed.
		/// </summary>
		public ObservableCollection<Object> ChannelList
		{
			get
			{
				if (SelectedSystemData != null)
				{
					_channelList = GetChannelsFromSystem(SelectedSystemData);
				}
				return _channelList;
			}
			set
			{
				_channelList = value;
				RaisePropertyChanged("ChannelList");
			}
		}


		/// <summary>
		/// Accepts only the five channel and group view model types, matched by full type name. Any
		/// other value returns early with no change and no notification.
		/// </summary>
		public object SelectedChannel
		{
			get
			{
				return _selectedChannel;
			}

			set
			{
				// A null value clears _selectedChannel and SelectedChannelData before the
				// notifications.
				if (value != null)
				{
					if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25Group" || value.GetType().ToString() == "RPM2_ViewModel.EDACSGroup" || value.GetType().ToString() == "RPM2_ViewModel.EdacsIpGroup")
					{
						// The model element comes from the view model's CurrentElement, and the
						// data is stored before the field.
						SelectedChannelData = ((ErrorModelBase)value).CurrentElement;
						_selectedChannel = value;
					}
					else
					{
						return;
					}
				}
				else
				{
					SelectedChannelData = null;
					_selectedChannel = null;
				}
				RaisePropertyChanged("SelectedChannel");
				NotifyOfPropertyChange("InComplete");
				NotifyOfPropertyChange("SelectedChannelName");
			}
		}

		/// <summary>
		/// The model-level channel or group, stored on the wrapped entry and, unless
		/// _validationflag is set, copied into the system group key at index Order - 1.
		/// </summary>
		public object SelectedChannelData
		{
			get
			{
				return CurrentDesktopOptionschild.SelectedChannel;
			}

			set
			{
				if (value == null)
				{
					CurrentDesktopOptionschild.SelectedChannel = null;
				}
				else
				{
					// A value that is not a ChildDataElementModel is stored as null.
					CurrentDesktopOptionschild.SelectedChannel = value as ChildDataElementModel;
				}

				if (!_validationflag)
				{
					int MyIndex = Convert.ToInt32(CurrentDesktopOptionschild.Order) - 1;
					SystemGroupKeyModel MyDesktopOptionSyStemGroupkey = CurrentPersonalityModel.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys).SystemGroupList[MyIndex] as SystemGroupKeyModel;
					MyDesktopOptionSyStemGroupkey.SelectedChannel = CurrentDesktopOptionschild.SelectedChannel;
				}

				RaisePropertyChanged("SelectedChannelData");

				// The choice of notification method depends on the flag. With the flag off,
				// RaisePropertyChanged is used for SelectedChannel, matching the write-through
				// branch above.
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
		/// Derived on each read from SelectedSystemData. It returns the model's Name, an empty
		/// string for a non-DataElementModel, and a single space when nothing is selected.
		/// </summary>
		public String SelectedSystemName
		{
			get
			{
				if (SelectedSystemData != null)
				{
					var CurrentElement = SelectedSystemData as DataElementModel;
					if (CurrentElement != null)
					{
						return (CurrentElement).Name;
					}
					else
					{
						return string.Empty;
					}
				}
				else
				{
					return " ";
				}

			}
			set
			{
				_selectedSystemName = value;
				NotifyOfPropertyChange("SelectedSystemName");
			}
		}

		/// <summary>
		/// Shows the channel's one-based position in its parent set followed by its name. Example:
		/// the third element gives index 2, so the text is "0003 " plus the name.
		/// </summary>
		public String SelectedChannelName
		{
			get
			{
				if (SelectedChannelData != null)
				{
					var CurrentElement = SelectedChannelData as ChildDataElementModel;

					if (CurrentElement != null)
					{
						// If the element is not found in its parent's list, IndexOf returns -1 and
						// the number shows as "0000".
						int numb = (CurrentElement.ParentModel as SetModel).ListOfChannelOrGroup.IndexOf(CurrentElement) + 1;
						return numb.ToString("0000") + " " + CurrentElement.Name;
					}
				}
				// A single space is returned, not an empty string, when no model channel is
				// chosen.
				return " ";
			}
			set
			{
				_selectedChannelName = value;
				NotifyOfPropertyChange("SelectedChannelName");
			}
		}

		/// <summary>
		/// The position stored as a string on the model entry. The getter parses it back with
		/// Convert.ToInt32, and the selection setters use it minus one to index the system group
		/// keys.
		/// </summary>
		public int Order
		{
			get
			{
				return Convert.ToInt32(CurrentDesktopOptionschild.Order);
			}

			set
			{
				// The getter reads the model string, not this field, so the value always
				// round-trips through the model.
				_order = value;
				int temp_value = value;
				CurrentDesktopOptionschild.Order = temp_value.ToString();
				NotifyOfPropertyChange("Order");
			}
		}

		[System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
		public bool InComplete
		{
			// Each read publishes this object on the event aggregator before checking the base
			// class error collection, so a binding that re-reads this property also re-publishes.
			get
			{
				_eventAggregator.Publish(this);

				// True only when the error collection exists and holds at least one error; a null
				// or empty collection counts as complete.
				bool IsInComplete = (null != _errors && _errors.Count > 0) ? true : false;
				_inComplete = IsInComplete;
				return IsInComplete;
			}
		}

		[System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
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

		[System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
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

		public DesktopOptionModel CurrentDesktopOptionschild
		{
			get
			{
				return _currentDesktopOptionschild;
			}
		}
	#endregion

	#region Public Override Methods
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}
	#endregion

	#region Private Methods
		/// <summary>
		/// Recomputes the incomplete state from the error collection, publishes this object, and
		/// notifies InComplete. The bound getter then publishes once more when it is read.
		/// </summary>
		void CheckInComplete()
		{
			bool temp_output = (null != _errors && _errors.Count > 0) ? true : false;
			_inComplete = temp_output;
			_eventAggregator.Publish(this);
			NotifyOfPropertyChange("InComplete");
		}

		/// <summary>
		/// Copies the system model's set elements into a new collection. The result is empty for a
		/// null system or one without a SystemsSet, and a non-SystemModel argument throws on the
		/// cast.
		/// </summary>
		ObservableCollection<Object> GetChannelsFromSystem(Object objSys)
		{
			ObservableCollection<Object> channelList = new ObservableCollection<Object>();
			if (objSys == null)
			{
				return channelList;
			}
			else
			{
				SystemModel SelectedSys = (SystemModel)objSys;
				if (SelectedSys.SystemsSet != null)
				{                    
					foreach (ChildDataElementModel theChildDataElementModel in SelectedSys.SystemsSet.ListOfChannelOrGroup)
					{
						channelList.Add(theChildDataElementModel);
					}
				}

				return channelList;
			}
		}
	#endregion

	#region Event handlers
		private void ErrCountChanged(object sender, System.EventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ErrCountChanged(Object^ Sender, EventArgs^ e)"});

			CheckInComplete();

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ErrCountChanged(Object^ Sender, EventArgs^ e)"});
		}

		/// <summary>
		/// On a change to a system collection, clears the selection if the selected system is of
		/// that type and no longer appears in SystemList. The following handlers do the same for
		/// the other system types.
		/// </summary>
		private void P25ConvSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^ e)"});

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS)
			{
				if (!(SystemList.Contains(_selectedSystem)))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					// Reassigning the already cleared channel re-raises its notifications, as in
					// the system delete handler.
					SelectedChannel = SelectedChannel;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^ e)"});
		}

		private void ConvSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL)
			{
				if (!(SystemList.Contains(_selectedSystem)))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ConvSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void P25TrunkSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25TrunkSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS)
			{
				if (!(SystemList.Contains(_selectedSystem)))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25TrunkSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void EDACSSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EDACSSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED)
			{
				if (!(SystemList.Contains(_selectedSystem)))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EDACSSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void EdacsIpSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EdacsIpSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (SelectedSystem != null && ((BaseSystem)SelectedSystem).Type == SystemType.EASYS)
			{
				if (!(SystemList.Contains(_selectedSystem)))
				{
					SelectedSystem = null;
					RaisePropertyChanged("SelectedSystem");
					SelectedChannel = SelectedChannel;
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EdacsIpSystemCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		/// <summary>
		/// For a P25 trunk selection, clears the chosen group as soon as any group set lacks it.
		/// The handlers below apply the same rule to the other set types.
		/// </summary>
		private void GroupSetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"GroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			// The channel is tested first because SelectedSystem is cast to BaseSystem.
			if (_selectedChannel != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25TRKSYS)
			{
                foreach (P25GroupSet theP25GroupSet in _baseSetsViewModel.P25GroupSets)
				{
					if (!theP25GroupSet.P25Groups.Contains(_selectedChannel))
					{
						SelectedChannel = null;
					}
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"GroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void EDACSGroupSetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EDACSGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (_selectedChannel != null && ((BaseSystem)SelectedSystem).Type == SystemType.TRUNKED)
			{
                foreach (EDACSGroupSet theEDACSGroupSet in _baseSetsViewModel.EDACSGroupSets)
				{
					if (!theEDACSGroupSet.EDACSGroups.Contains(_selectedChannel))
					{
						SelectedChannel = null;
					}
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EDACSGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void EdacsIpGroupSetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EdacsIpGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (_selectedChannel != null && ((BaseSystem)SelectedSystem).Type == SystemType.EASYS)
			{
                foreach (EdacsIpGroupSet theEdacsIpGroupSet in _baseSetsViewModel.EdacsIpGroupSets)
				{
					if (!theEdacsIpGroupSet.EdacsIpGroups.Contains(_selectedChannel))
					{
						SelectedChannel = null;
					}
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"EdacsIpGroupSetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}

		private void ConvChannelCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (_selectedChannel != null && ((BaseSystem)SelectedSystem).Type == SystemType.CONVENTIONAL)
			{
                foreach (ConvSetViewModel theConvSetViewModel in _baseSetsViewModel.ConvFreqSetsList)
				{
					if (!theConvSetViewModel.ConvChannels.Contains(_selectedChannel))
					{
						SelectedChannel = null;
					}
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
		}
	/// <summary>
	/// Casts each element of P25ConvSets to P25ConvSetViewModel and clears the selected channel as
	/// soon as one set lacks it.
	/// </summary>
	private void P25ConvChannelCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});

			if (_selectedChannel != null && ((BaseSystem)SelectedSystem).Type == SystemType.P25CONVSYS)
			{
                foreach (object theObject in _baseSetsViewModel.P25ConvSets)
				{
					if (!((P25ConvSetViewModel)theObject).P25ConvChannels.Contains(_selectedChannel))
					{
						SelectedChannel = null;
					}
				}
			}


			Logger.TraceExitMethod(Logger.ScreenType.General, "DesktopOptions", new Object[]{"P25ConvChannelCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)"});
	 }
	#endregion
	}
}
