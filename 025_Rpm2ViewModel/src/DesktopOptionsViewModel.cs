/*
 * Backs the desktop options screen. It wraps the 16 system-group slots of a DesktopOptionsModel in
 * DesktopOptions entries, shows flags and tooltips that depend on the active radio, and passes the
 * fixed volume on to the analog vehicular and system group key options. Both constructors get the
 * model first, then call AddSystemGroup, which reads from it, and only then hook the selection
 * collection. RemoveSystemGroup and ClearAllSystemGroupParameters clear the system and channel
 * data chosen on entries rather than deleting them. The event handlers rebuild the list when band
 * split definitions are added, drop channels that no longer fit after a system change, and
 * re-notify the volume after analog changes.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections.Specialized;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The screen's view model. It listens through the event aggregator for system changes and
    /// analog vehicular option changes, and its base class also routes band split additions to it.
    /// </summary>
    [DefaultMember("Item")]
    public class DesktopOptionsViewModel : ErrorModelBase, IHandle<EventSetChangedInSystem>, IHandle<AnalogVehicularOptionsViewModel>
    {
		// Member Variables

		private DesktopOptionsModel _currentDesktopOptions;
		/// <summary>
		/// One DesktopOptions wrapper per model slot, numbered from 1 by Order. It is filled and
		/// cleared only by AddSystemGroup.
		/// </summary>
		private ObservableCollection<DesktopOptions> _systemGroupList;
		/// <summary>
		/// Set to "8" only by the parameterless constructor.
		/// Handle(AnalogVehicularOptionsViewModel) compares against it.
		/// </summary>
		private string _desktopfixedvolume;
		/// <summary>
		/// True only while the band split handler is rebuilding the list.
		/// </summary>
		private bool _validationFlag;
        /// <summary>
        /// Holds the entries the view has selected. Its CollectionChanged is hooked in both
        /// constructors, so replacing the whole collection through the property leaves the new one
        /// unhooked.
        /// </summary>
        private ObservableCollection<object> _selectedsystemgroup;

		// Constructors
		public DesktopOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) :
			base(options, option, windowManager)
		{
			try
			{
				// The model must exist before AddSystemGroup runs, because that method indexes
				// CurrentDesktopOptions.SystemGroupList.
				_currentDesktopOptions = options.CreateOption<
					DesktopOptionsModel>(ViewModelEnum.DesktopOptions);
                _systemGroupList = new ObservableCollection<DesktopOptions>();
                AddSystemGroup();
                _selectedsystemgroup = new ObservableCollection<object>();
                _selectedsystemgroup.CollectionChanged += SelectedSystemGroup_Changed;
            }
            catch (Exception ex)
			{
				// The error is logged and then rethrown, so a failed construction still reaches
				// the caller.
				Logger.Error(Logger.ScreenType.Model, "DesktopOptionsViewModel", "DesktopOptionsViewModel()", ex.Message, ex.StackTrace);
				throw;
			}
		}

		public DesktopOptionsViewModel()
		{
			try
			{
				// Unlike the other constructor, this one takes the personality from the base
				// class's CurrentPersonalityModel.
				DesktopOptionsModel optionsModel = CurrentPersonalityModel.CreateOption<
					DesktopOptionsModel>(ViewModelEnum.DesktopOptions);
				_currentDesktopOptions = optionsModel;
                // The model's back reference to the personality is cleared once it has been
                // created.
                optionsModel.CurrentPersonalityModel = null;
				// Makes the desktop options model the element this view model works on.
				CurrentElement = _currentDesktopOptions;
				_desktopfixedvolume = "8";

                _systemGroupList = new ObservableCollection<DesktopOptions>();
                AddSystemGroup();
                _selectedsystemgroup = new ObservableCollection<object>();
                _selectedsystemgroup.CollectionChanged += SelectedSystemGroup_Changed;
            }
			catch (Exception ex)
			{
				Logger.Error(Logger.ScreenType.Model, "DesktopOptionsViewModel", "DesktopOptionsViewModel()", ex.Message, ex.StackTrace);
				throw;
			}
		}

        public ObservableCollection<DesktopOptions> SystemGroupList
        {
            get
            {
                return _systemGroupList;
            }
            // Writes each wrapper's child model back into the model list at the same index. The
            // model list must have at least as many slots as the new collection, or the indexer
            // fails. Assigning an empty collection replaces the list without touching the model.
            set
            {
                _systemGroupList = value;
                if (value.Count > 0)
                {
                    int i = 0;
                    foreach(var element in _systemGroupList)
                    {
                        CurrentDesktopOptions.SystemGroupList[i] = element.CurrentDesktopOptionschild;
                        i = i + 1;
                    }
                }
                RaisePropertyChanged("SystemGroupList");
            }
        }

        public string DesktopFixedVolume
		{
			get
			{
				// The getter never reads CurrentDesktopOptions. It shows the analog vehicular
				// repeater volume and falls back to "8" when that option is missing.
				AnalogVehicularOptionsModel AnalogVehicularOptionsModel = CurrentPersonalityModel.GetOption<AnalogVehicularOptionsModel>(ViewModelEnum.AnalogVehicularOptions);
				
				if (AnalogVehicularOptionsModel != null)
				{
					return AnalogVehicularOptionsModel.RepeaterVolume;
				}
				else
				{
					return "8";
				}
			
			}
			set
			{
				// A null or empty value is not stored, but the notifications below are still
				// raised.
				if (!string.IsNullOrEmpty(value))
				{
					CurrentDesktopOptions.DesktopFixedVolume = value;

					// The value goes to the linked analog vehicular and system group key options
					// only while the screen is active. Otherwise only this model receives it,
					// while the getter keeps reading the analog option.
					if(IsActive)
                    {
						//Analog Vehicular
						AnalogVehicularOptionsModel objAnalogVehicularOptionsModel = CurrentPersonalityModel.CreateOption<
															AnalogVehicularOptionsModel>(ViewModelEnum.AnalogVehicularOptions);
						if (objAnalogVehicularOptionsModel != null)
						{
							objAnalogVehicularOptionsModel.RepeaterVolume = value;
						}
						//System Group Keys
						SystemGroupKeysModel objSystemGroupKeysModel = CurrentPersonalityModel.CreateOption<
															 SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys);
						if (objSystemGroupKeysModel != null)
						{
							objSystemGroupKeysModel.DesktopFixedVolume = value;
						}

					}
							
				}
				// Raises DesktopFixedVolume once here and again on the next line.
				ValidationDesktopFixedVolume();
				RaisePropertyChanged("DesktopFixedVolume");
			}
		}

		public int MaxCount
        {
            get
            {
                int maxcount;
				// Only XG_Mobilev1 allows system groups: it gets 16 and every other radio gets 0.
				if(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_Mobilev1))
                {
					maxcount = 0;
				}
				else
                {
					maxcount = 16;
				}
					  
                 return maxcount;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemGroupCountReached
        {
            get
            {
                // This is true while more entries can still be taken. For example, on XG_Mobilev1
                // with all 16 slots built, 16 < 16 is false. On any other radio MaxCount is 0, so
                // it is false unless the list is null.
                if (SystemGroupList == null || SystemGroupList.Count < MaxCount)
                    return true;
                return false;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isfixedvolumeenabled
        {
            get
            {
                // Fixed volume and desktop help are both enabled only for XG_Mobilev1.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_Mobilev1))
                    return true;
                return false;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isdesktophelpenabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_Mobilev1))
                    return true;
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystemGroup
        {
            get
            {
                return _selectedsystemgroup;
            }
            set
            {
                _selectedsystemgroup = value;
                RaisePropertyChanged("SelectedSystemGroup");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXGRadioType
        {
            get
            {
                // This is true when the active radio is any of the ten listed XG types and false
                // for everything else.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_75) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_2100) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_2100_VOCON) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_200) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_Mobilev1) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_Conx) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100PV) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG_100PD))
                    return false;
                return true;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXGMobileRadioType
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_Mobilev1))
                    return true;
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowFixedvolumeToolTip
        {
            get
            {
                // The rule text appears only when fixed volume is disabled, that is, on any radio
                // other than XG_Mobilev1. On that radio the tooltip is empty.
                if (!Isfixedvolumeenabled)
                    return bRule.XGMobileRadioTooltip();
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowDesktopToolTip
        {
            get
            {
                // Uses the same condition as the fixed volume tooltip, but returns a different
                // rule text.
                if (!Isfixedvolumeenabled)
                    return bRule.XGMobileradiosExceptUnity100Tooltip();
                return "";
            }
        }

        public void AddSystemGroup()
        {
            try
            {
                // Rebuilds the list from scratch, so calling it twice never duplicates entries.
                // Exactly 16 model slots are read, so the model list must hold at least 16.
                _systemGroupList.Clear();
                for (int i = 0; i < 16; i++)
                {
                    // The slot is cast with as, so a slot that is not a DesktopOptionModel is
                    // passed on as null.
                    DesktopOptions desktopOptions = new DesktopOptions((CurrentDesktopOptions.SystemGroupList[i])
                          as DesktopOptionModel);

                    ObservableCollection<DesktopOptions> systemGroupList = _systemGroupList;
                    if (systemGroupList != null)
                    {
                        // Order is the 1-based position. Formatting it with "000" and parsing it
                        // back leaves the number unchanged; for example, the seventh entry gives
                        // "007" and then 7.
                        int order = SystemGroupList.Count + 1;
                        desktopOptions.Order = Convert.ToInt16(order.ToString("000"));
                        _systemGroupList.Add(desktopOptions);
                        NotifyOfPropertyChange("IsSystemGroupCountReached");
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Model, "DesktopOptionsViewModel", "AddSystemGroup()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        public void ValidationDesktopFixedVolume()
        {
            NotifyOfPropertyChange("DesktopFixedVolume");
        }

        /// <summary>
        /// Nothing is removed from the list. Each selected entry only loses its system and channel
        /// data, so the count and the numbering stay the same.
        /// </summary>
        public void RemoveSystemGroup()
		{
			try
			{
				if (_selectedsystemgroup != null && _selectedsystemgroup.Count > 0)
				{
                    // The foreach casts every selected object to DesktopOptions, so any other type
                    // throws InvalidCastException. That exception is logged and rethrown below.
                    foreach (DesktopOptions desktop in _selectedsystemgroup)
                    {
						desktop.SelectedSystemData = null;
						desktop.SelectedChannelData = null;
                        
					}

					ProgressBar.StopProgressbar();
					RaisePropertyChanged("IsSystemGroupCountReached");
					// Because the list is unchanged, renumbering gives the same 1..n orders.
					ResetOrder();
				}

			}
			catch (Exception ex)
			{
				Logger.Error(Logger.ScreenType.Model, "DesktopOptionsViewModel", "RemoveSystemGroup()", ex.Message, ex.StackTrace);
				throw;
			}
		}
        public void ResetOrder()
        {
            foreach (DesktopOptions desktop in _systemGroupList)
            {
				// IndexOf scans the list for each entry, so this step is quadratic. If the same
				// reference appears twice, both copies get the number of the first position.
				desktop.Order = Convert.ToInt16((_systemGroupList.IndexOf(desktop) + 1).ToString("000"));
				
			}
        }
        public void ClearAllSystemGroupParameters()
        {
            // This compares the shared value read through the property. Assigning through the
            // property also pushes the value to the linked options when active.
            if (DesktopFixedVolume != "8")
            {
                DesktopFixedVolume = "8";
            }
			// Clears the system and channel data on every entry, not just the selected ones. The
			// if before the do-while keeps an empty list from touching index 0.
			if(SystemGroupList != null)
            {
				int i = 0;
				if (i < SystemGroupList.Count)
				{
					do
					{
						SystemGroupList[i].SelectedSystemData = null;
						SystemGroupList[i].SelectedChannelData = null;
						i = i + 1;
					}
					while (i < SystemGroupList.Count);
				}
				RaisePropertyChanged("IsSystemGroupCountReached");
			}
        }
        public bool IsChannelExist(ObservableCollection<object> channelList, Object selectedChannel)
        {
            // Dispatches on the runtime type of the selection to the matching existence check. Any
            // other type counts as not present.
            if (selectedChannel is ConvChannelViewModel)
            {
                return IsConvChannelExist(channelList, selectedChannel as ConvChannelViewModel);
            }
            else
            if (selectedChannel is P25ConvChannelViewModel)
            {
                return IsP25ConvChannelExist(channelList, selectedChannel as P25ConvChannelViewModel);
            }
            else
                if (selectedChannel is P25Group)
            {
                return IsP25GroupExist(channelList, selectedChannel as P25Group);
            }
            else
                if (selectedChannel is EDACSGroup)
            {
                return IsEdacsGroupExist(channelList, selectedChannel as EDACSGroup);
            }
            else if ((selectedChannel is EdacsIpGroup))
            {
                return IsEdacsIpGroupExist(channelList, selectedChannel as EdacsIpGroup);
            }
            return false;
        }
		public DesktopOptionsModel CurrentDesktopOptions
		{
			get { return _currentDesktopOptions; }
		}

		/// <summary>
		/// Base class operations on the selected channels work on this screen's system-group
		/// selection.
		/// </summary>
		public override ObservableCollection<object> GetSelectedChannelsList()
        {
			return SelectedSystemGroup;
        }

		public override void ViewModelDeactivate()
		{
			// The bulk unsubscribe for "DesktopOptions" runs only if at least one entry was
			// deactivated. The base deactivation always runs last.
			bool isEventRaised = false;
			foreach (DesktopOptions singleObject in SystemGroupList)
			{
				singleObject.ViewModelDeactivate(true);
				isEventRaised = true;
			}
			if (isEventRaised)
			{
				_eventAggregator.BulkUnSubscribe("DesktopOptions");
			}
			base.ViewModelDeactivate();
		}

        public bool IsConvChannelExist(ObservableCollection<object> channelList, ConvChannelViewModel selectedChannel)
        {
            // A globally set channel counts as present when any list item has the same Order, even
            // if it is a different object. Each item is cast with as, so every item in the list
            // must be a ConvChannelViewModel. Otherwise the channel has to be in the list itself,
            // checked with Contains.
            if (selectedChannel.IsGlobelSet)
            {
                foreach (object item in channelList)
                {
                    if ((item as ConvChannelViewModel).Order == selectedChannel.Order)
                    {
                        return true;
                    }
                }
                return false;
            }
            return channelList.Contains(selectedChannel);
        }

        public bool IsP25ConvChannelExist(ObservableCollection<object> channelList, P25ConvChannelViewModel selectedChannel)
        {
            // Follows the same rule as IsConvChannelExist, for P25 conventional channels.
            if (selectedChannel.IsGlobelSet)
            {
                foreach (object item in channelList)
                {
                    if ((item as P25ConvChannelViewModel).Order == selectedChannel.Order)
                    {
                        return true;
                    }
                }
                return false;
            }
            return channelList.Contains(selectedChannel);
        }

        public bool IsP25GroupExist(ObservableCollection<object> channelList, P25Group selectedChannel)
        {
            // Follows the same Order-or-Contains rule, for P25 groups.
            if (selectedChannel.IsGlobelSet)
            {
                foreach (object item in channelList)
                {
                    if ((item as P25Group).Order == selectedChannel.Order)
                    {
                        return true;
                    }
                }
                return false;
            }
            return channelList.Contains(selectedChannel);
        }

        public bool IsEdacsGroupExist(ObservableCollection<object> channelList, EDACSGroup selectedChannel)
        {
            // Follows the same Order-or-Contains rule, for EDACS groups.
            if (selectedChannel.IsGlobelSet)
            {
                foreach (object item in channelList)
                {
                    if ((item as EDACSGroup).Order == selectedChannel.Order)
                    {
                        return true;
                    }
                }
                return false;
            }
            return channelList.Contains(selectedChannel);
        }

        public bool IsEdacsIpGroupExist(ObservableCollection<object> channelList, EdacsIpGroup selectedChannel)
        {
            // Follows the same Order-or-Contains rule, for EDACS IP groups.
            if (selectedChannel.IsGlobelSet)
            {
                foreach (object item in channelList)
                {
                    if ((item as EdacsIpGroup).Order == selectedChannel.Order)
                    {
                        return true;
                    }
                }
                return false;
            }
            return channelList.Contains(selectedChannel);
        }

		public virtual void SetDefaultErrorFields()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.Model, "DesktopOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");

			// Points the error panel at this screen as a whole: fixed element and name text, this
			// view model's Guid, and no child object.
			_errorPanelFields.Element = "Desktop Options";
			_errorPanelFields.Name = "Desktop Options";
			_errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;

			Logger.TraceExitMethod(Logger.ScreenType.Model, "DesktopOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
		}

		public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
		{
			try
			{
				// The list is rebuilt from the model. The notifications after it refresh every
				// property that depends on the active radio ID, since a new band split can change
				// that ID.
				_validationFlag = true;
				AddSystemGroup();
                
                _validationFlag = false;
				NotifyOfPropertyChange("Isfixedvolumeenabled");
				NotifyOfPropertyChange("Isdesktophelpenabled");
				NotifyOfPropertyChange("IsSystemGroupCountReached");
				NotifyOfPropertyChange("IsXGMobileRadioType");
				NotifyOfPropertyChange("ShowDesktopToolTip");
				NotifyOfPropertyChange("ShowFixedvolumeToolTip");

			}
			catch (Exception ex)
			{
				Logger.Error(Logger.ScreenType.Model, "DesktopOptionsViewModel", "Handle()", ex.Message, ex.StackTrace);
				throw;
			}
		}

		public virtual void Handle(EventSetChangedInSystem sys)
		{
			// System changes are ignored while a personality is being opened.
			if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
			{
				foreach (DesktopOptions desktop in SystemGroupList)
				{
					if (desktop.SelectedSystem != null && desktop.SelectedChannel != null)
					{

						// Only entries whose selected system has the same runtime type name as the
						// changed system are checked.
						if (sys.System.GetType().ToString().Equals(desktop.SelectedSystem.GetType().ToString()))
						{
							if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation)
							{
								// Under a global operation the channel is kept and assigned to
								// itself, which runs its setter again.
								desktop.SelectedChannel = desktop.SelectedChannel;
							}
							else if (!IsChannelExist(desktop.ChannelList, desktop.SelectedChannel))
							{
								// Without a global operation, a channel that IsChannelExist no
								// longer finds in the entry's ChannelList is dropped.
								desktop.SelectedChannel = null;
							}
						}

					}
				}
			}
		}
        public void SelectedSystemGroup_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Every add, remove or reset of the selection raises a change for
            // IsSelectedKnobHidden.
            NotifyOfPropertyChange("IsSelectedKnobHidden");
        }

		public virtual void Handle(AnalogVehicularOptionsViewModel AnalogVM)
		{
			// When the analog screen's repeater volume differs from the stored field,
			// DesktopFixedVolume is re-notified so the view re-reads the getter, which reads the
			// analog option.
			if (AnalogVM.RepeaterVolume != _desktopfixedvolume)
			{
				ValidationDesktopFixedVolume();
			}
		}
		[YamlSerialize(YamlSerializeMethod.Never)]
		public virtual event EventHandler HideEvent;
		protected virtual void raise_HideEvent(object value0, EventArgs value1)
		{
			// Copying the handler to a local before the null check means a subscriber removed
			// between the check and the call cannot cause a null invocation.
			EventHandler evt;
			evt = HideEvent;
			if (evt != null)
				evt.Invoke(value0, value1);
		}
	}
}
