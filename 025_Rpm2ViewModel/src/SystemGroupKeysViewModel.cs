/*
 * Builds and keeps the system group key rows for one radio personality, backed by a
 * SystemGroupKeysModel obtained from the personality model. Both constructors and the band split
 * handler call AddSystemGroup, which fills the list with sixteen SystemGroupKeyViewModel children,
 * either wrapping the model's existing entries or creating new ones. Children at positions from
 * MaxCount onward are hidden, and MaxCount depends on the active radio ID. DesktopFixedVolume is
 * stored in the keys model and, while the screen is active, also copied into the analog vehicular
 * and desktop option models. Selection changes, set-change events and deactivation are passed on
 * to the children or turned into property notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Yaml.Serialization;
using RPM2_Utilities;
using Convert = System.Convert;
using Exception = System.Exception;
using RPM2_Model;
using Jalvelin.PersonalityComparer.ModelComparer;
using Caliburn.Micro;

namespace RPM2_ViewModel

{
    /// <summary>
    ///     This is a collection of all the system group keys for an individual radio.
    /// </summary>
    public class SystemGroupKeysViewModel : ErrorModelBase, IHandle<EventSetChangedInSystem>
    {
        /// <summary>
        /// Rows shown on screen. Position i corresponds to entry i of
        /// CurrentSystemGroupKeysModel.SystemGroupList, both in AddSystemGroup and in the
        /// SystemGroupList setter.
        /// </summary>
        private ObservableCollection<SystemGroupKeyViewModel> _systemGroupList;

        private string _desktopfixedvolume;


        /// <summary>
        /// Holds the rows the user has selected as plain objects. RemoveSystemGroup casts each one
        /// to SystemGroupKeyViewModel, so any other object type here makes that loop throw.
        /// </summary>
        private ObservableCollection<object> _selectedsystemgroup;


        /// <summary>
        /// Assigned only in the constructors and exposed read-only through
        /// CurrentSystemGroupKeysModel.
        /// </summary>
        private SystemGroupKeysModel _currentSystemGroupKeysModel;

        /// <summary>
        /// Set to true only while the band split handler runs AddSystemGroup, and set back to false
        /// right after.
        /// </summary>
        private bool _validationFlag;


        /// <summary>
        /// The keys model must exist before AddSystemGroup runs, because AddSystemGroup reads its
        /// SystemGroupList. The row list must also be created first, because AddSystemGroup clears
        /// it and adds to it.
        /// </summary>
        public SystemGroupKeysViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                _currentSystemGroupKeysModel = options.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeysViewModel);
                _systemGroupList = new ObservableCollection<SystemGroupKeyViewModel>();
                AddSystemGroup();
                _selectedsystemgroup = new ObservableCollection<object>();
                _selectedsystemgroup.CollectionChanged += SelectedSystemGroup_Changed;
                
            }
            catch (Exception)
            {
                // The failure is logged under this constructor's signature, and a bare throw
                // passes the original exception on with its stack intact.
                Logger.Error(Logger.ScreenType.CreateConfig, "SystemGroupKeysViewModel", new object[] { "SystemGroupKeysViewModel(PersonalityModel^ model, OptionsBase^ option, IDockAwareWindowManagers^ windowManager)", "throw Exception" });
                throw;
            }
            
        }

        /// <summary>
        /// This constructor works from the personality model inherited from the base class instead
        /// of a passed-in one. It also makes the keys model the CurrentElement.
        /// </summary>
        public SystemGroupKeysViewModel() : base()
        {
            try
            {
                SystemGroupKeysModel system = CurrentPersonalityModel.CreateOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeysViewModel);
                _currentSystemGroupKeysModel = system;
                // The new model's own CurrentPersonalityModel is cleared. This view model keeps
                // using its inherited CurrentPersonalityModel for CreateOption and radio ID
                // lookups.
                system.CurrentPersonalityModel = null;
                CurrentElement = _currentSystemGroupKeysModel;

                _desktopfixedvolume = "8";

                _systemGroupList = new ObservableCollection<SystemGroupKeyViewModel>();
                AddSystemGroup();
                _selectedsystemgroup = new ObservableCollection<object>();
                _selectedsystemgroup.CollectionChanged += SelectedSystemGroup_Changed;
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.CreateConfig, "SystemGroupKeysViewModel", new object[] { "SystemGroupKeysViewModel(void)", "throw Exception" });
                throw;
                
            }
            
        }

        
        public ObservableCollection<SystemGroupKeyViewModel> SystemGroupList
        {
            get { return _systemGroupList; }
            // Assigning a new list also writes each child's model back into the keys model at the
            // same index. For example, a 16-row list overwrites entries 0 to 15, so the keys model
            // must already hold at least as many entries as the new list has rows.
            set
            {
                _systemGroupList = value;
                if (value.Count > 0)
                {
                    int i = 0;
                    foreach (SystemGroupKeyViewModel view in _systemGroupList)
                    {
                        ChildDataElementModel model = view.CurrentSystemGroupKeyModel;
                        CurrentSystemGroupKeysModel.SystemGroupList[i++] = model;
                    }
                }
                RaisePropertyChanged("SystemGroupList");
            }
        }

        public string DesktopFixedVolume
        {
            // The getter reads the keys model, not the _desktopfixedvolume field, so the model is
            // the single source of the value.
            get { return CurrentSystemGroupKeysModel.DesktopFixedVolume; }
            set
            {
                
                // A null or empty value is not stored anywhere, but the validation call and the
                // change notification below still run.
                if (!string.IsNullOrEmpty(value))
                {

                    CurrentSystemGroupKeysModel.DesktopFixedVolume = value;
                    // The value is copied only while the screen is active. The same string becomes
                    // the analog vehicular RepeaterVolume and the desktop DesktopFixedVolume, and
                    // each option model is skipped if CreateOption returns null.
                    if (IsActive)
                    {
                        AnalogVehicularOptionsModel avModel = CurrentPersonalityModel.CreateOption<AnalogVehicularOptionsModel>(ViewModelEnum.CommonAVOption);
                        if (avModel != null)
                        {
                            avModel.RepeaterVolume = value;
                        }
                        DesktopOptionsModel desktopModel = CurrentPersonalityModel.CreateOption<DesktopOptionsModel>(ViewModelEnum.DDesktopOption);
                        if (desktopModel != null)
                        {
                            desktopModel.DesktopFixedVolume = value;
                        }
                    }
                }
                ValidationDesktopFixedVolume();
                RaisePropertyChanged("DesktopFixedVolume");
            }
        }

        
         /// <summary>
         /// Get Max Elements eg.SystemgroupKeys/AVSs/DVSs based on Radio Type.
         /// </summary>
         public int MaxCount
         {

             // The non-short-circuit | operator evaluates every comparison, but the result is the
             // same as with ||. Three radio IDs allow 16 keys, seven allow 5, and every other ID
             // gives 0, which makes AddSystemGroup hide all sixteen rows.
             get
             {
                 if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_AS))
                 {
                     return 16;
                 }
                 else if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75s_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS_100) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000_100)
                  )
                     
                 {
                     return 5;
                 }
                 
                 return 0;
             }
         }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSystemGroupCountReached
        {
            // True means the row count is still below MaxCount, and a null list also counts as
            // true. After AddSystemGroup, Count is 16, so the result is false for every MaxCount
            // shown here: 16, 5 or 0.
            get
            {
                if (SystemGroupList != null)
                {
                    if (SystemGroupList.Count < MaxCount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }

            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isfixedvolumeenabled
        {
            // Returns true only for XG100M_AS and XL200P_AS. Both other branches return false, so
            // every other radio ID gives false.
            get
            {

                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200P_AS))
                {
                    return true;
                }
                else if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75s_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS_100) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000_100)

                  )
                    
                {
                    return false; 

                }
                else
                {
                    return false;
                }

            }

        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isdesktophelpenabled
        {
            // Returns true only for XG100M_AS, XG100P_AS and XL200P_AS. Every other radio ID gives
            // false through either remaining branch.
            get
            {

                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200P_AS))
                {
                    return true;
                }
                else if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75s_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_Digital) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000)|
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS_100) |
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000_100)
                   )
                        
                {
                    return false;

                }
                else
                {
                    return false;
                }

            }

        }
        /// <summary>
        /// Update The Selected System Group
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedSystemGroup
        {
            get
            {
                return _selectedsystemgroup;
            }
            // The constructors attach SelectedSystemGroup_Changed only to the collection they
            // create. A collection assigned here gets no handler from this setter.
            set
            {
                _selectedsystemgroup = value;
                RaisePropertyChanged("SelectedSystemGroup");
            }

        }

        /// <summary>
        /// IsXGRadioType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXGRadioType
        {
            // Returns true for exactly the ten radio IDs for which MaxCount is non-zero, and false
            // otherwise.
            get
            {
                bool isXGType=false;
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100P_AS)) | (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75s_Digital)) | (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_AS)) |
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25M_Digital)) | (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_AS)) |
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200P_AS)) | (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS)) |
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000)) | (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_AS_100)) |
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185P_DF3000_100)))
                {
                    isXGType = true;
                }
                
                return isXGType;
            }

        }


        /// <summary>
        /// IsXGMobileRadioType
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXGMobileRadioType
        {
            // Matches the same two IDs for which Isfixedvolumeenabled returns true.
            get
            {
                bool isXGMobileType=false;
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M_AS)) | 
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL200P_AS)))
                {
                    isXGMobileType = true;
                }
                return isXGMobileType;
            }

        }
        /// <summary>
        /// GetSelectedChannelsList
        /// </summary>
        public override ObservableCollection<object> GetSelectedChannelsList()
        {

            // Returns the live selection collection that RemoveSystemGroup reads, not a copy of
            // it.
            return SelectedSystemGroup;

        }




        /// <summary>
        /// Handle addition of Band split.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // A new band split can change the active radio ID, which feeds MaxCount. So the rows
            // are rebuilt and every property derived from the radio ID is re-announced afterwards.
            _validationFlag = true;

            AddSystemGroup();

            _validationFlag = false;

            // These names must match the property names exactly, because the notification is
            // raised by string.
            NotifyOfPropertyChange("IsXGRadioType");
            NotifyOfPropertyChange("Isfixedvolumeenabled");
            NotifyOfPropertyChange("Isdesktophelpenabled");
            NotifyOfPropertyChange("IsSystemGroupCountReached");
            NotifyOfPropertyChange("IsXGMobileRadioType");
            NotifyOfPropertyChange("ShowDesktopToolTip");
            NotifyOfPropertyChange("ShowFixedvolumeToolTip");
        }

        /// <summary>
        /// ShowFixedvolumeToolTip
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowFixedvolumeToolTip
        {
            get
            {
                // Returns the tooltip text whenever fixed volume is disabled, and an empty string,
                // meaning no tooltip, for XG100M_AS and XL200P_AS.
                if (!Isfixedvolumeenabled)
                {
                    return bRule.XGMobileRadioTooltip();
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// ShowDesktopToolTip
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowDesktopToolTip
        {
            get
            {
                // Uses the same condition as ShowFixedvolumeToolTip, so both tooltips are shown or
                // hidden together.
                if (!Isfixedvolumeenabled)
                {
                    return bRule.XGMobileradiosExceptUnity100Tooltip();
                }
                return string.Empty;
            }
        }



        /// <summary>
        /// Handle Event Set Changed
        /// </summary>
        /// <param name="sys"></param>
        public virtual void Handle(EventSetChangedInSystem sys)
        {

            // Nothing happens while the personality is being opened. When global operation is on,
            // each row's SelectedChannel is assigned to itself, which runs its setter again with
            // the current value. Otherwise, a selected channel that is no longer in the row's
            // ChannelList is cleared to null.
            if (!PersonalityDistributor._currentPersViewModel.OpenInProgress)
            {         
                foreach (SystemGroupKeyViewModel item in SystemGroupList)
                {
                    if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsUseGlobalOperation == true)
                    {
                        item.SelectedChannel = item.SelectedChannel;
                    }
                    else
                    {

                        if (item.SelectedChannel != null)
                        {
                            if (!item.ChannelList.Contains(item.SelectedChannel))
                            {
                                item.SelectedChannel = null;

                            }
                        }
                    }                  
                }
            }
        }

        /// <summary>
        /// Fills the shared error panel fields with fixed labels and this view model's Guid. The
        /// empty ChildGuid and the null ErrChildObject attach errors to the screen as a whole
        /// rather than to one child row.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.CreateConfig, "SystemGroupKeyViewModel",
                PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");

            _errorPanelFields.Element = "System Group Key Options";
            _errorPanelFields.Name = "System Group Key Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.AdditionalErrorString = " for System Group Key #";
            _errorPanelFields.ErrChildObject = null;

            Logger.TraceExitMethod(Logger.ScreenType.CreateConfig, "SystemGroupKeyViewModel",
                PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
        }

        /// <summary>
        /// Notify the knob visibility when the selection changes
        /// </summary>
        public void SelectedSystemGroup_Changed(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Every add, remove or reset of the selection collection re-announces
            // IsSelectedKnobHidden.
            NotifyOfPropertyChange("IsSelectedKnobHidden");
        }

        /// <summary>
        /// AddSystemGroup
        /// </summary>
        public void AddSystemGroup()
        {

            try
            {
                {

                    // There are two paths. If the keys model already has entries, for example from
                    // a loaded personality, the rows are rebuilt around entries 0 to 15, which
                    // requires at least sixteen of them. Otherwise, sixteen new entries are
                    // created through AddCollections.
                    if (CurrentSystemGroupKeysModel.SystemGroupList.Count > 0)
                    {

                        int activeCount = 0;
                        _systemGroupList.Clear();
                        // activeCount rises by one on each pass, so it always equals i. With
                        // MaxCount 5, rows 0 to 4 stay visible and rows 5 to 15 are hidden. They
                        // remain in the list, so Count is still 16.
                        for (int i = 0; i < 16; i++)
                        {

                            SystemGroupKeyViewModel systemViewModel = new SystemGroupKeyViewModel(CurrentSystemGroupKeysModel.SystemGroupList[i] as SystemGroupKeyModel);

                            {
                                ObservableCollection<SystemGroupKeyViewModel> localCol1 = _systemGroupList;
                                if (localCol1 != null)
                                {
                                    // The one-based position is formatted as "000" and parsed back
                                    // to Int16, so the row added third gets "003", which becomes
                                    // 3. The zero padding does not change the number.
                                    systemViewModel.Order = Convert.ToInt16((SystemGroupList.Count + 1).ToString("000"));
                                    if (activeCount >= MaxCount)
                                    {
                                        systemViewModel.IsHidden = true;
                                    }
                                    _systemGroupList.Add(systemViewModel);
                                    NotifyOfPropertyChange("IsSystemGroupCountReached");
                                    activeCount++;
                                }
                            }
                        }
                        // Returning here keeps the creation loop below from adding sixteen more
                        // entries to a model that already has them.
                        return;
                    }

                    // This path does not clear _systemGroupList first. It runs only when the keys
                    // model list is empty.
                    for (int i = 0; i < 16; i++)
                    {
                        // AddCollections produces a new SystemGroupKeyModel, and the row wraps it.
                        // The false argument is passed through as it stands.
                        SystemGroupKeyViewModel systemViewModel = new SystemGroupKeyViewModel(CurrentPersonalityModel.AddCollections<SystemGroupKeyModel>(CurrentSystemGroupKeysModel, CurrentSystemGroupKeysModel.SystemGroupList, false) as SystemGroupKeyModel);

                        {
                            ObservableCollection<SystemGroupKeyViewModel> localCol3 = _systemGroupList;
                            if (localCol3 != null)
                            {
                                systemViewModel.Order = Convert.ToInt16((SystemGroupList.Count + 1).ToString("000"));
                                if (i >= MaxCount)
                                {
                                    systemViewModel.IsHidden = true;
                                }
                                _systemGroupList.Add(systemViewModel);
                                NotifyOfPropertyChange("IsSystemGroupCountReached");
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The message and stack trace are logged, then the exception is rethrown to the
                // constructor or handler that called this method.
                Logger.Error(Logger.ScreenType.CreateConfig, "SystemGroupKeysViewModel", "AddSystemGroup()",
                    e.Message, e.StackTrace);
                throw;
            }
        }



        /// <summary>
        /// ValidationDesktopFixedVolume
        /// </summary>
        public void ValidationDesktopFixedVolume()
        {

            // Validation here consists only of a change notification for DesktopFixedVolume. The
            // setter raises another notification right after this call.
            NotifyOfPropertyChange("DesktopFixedVolume");
        }


        /// <summary>
        /// RemoveSystemGroup
        /// </summary>
        public void RemoveSystemGroup()
        {
            // Selected rows are not taken out of the list. Their system and channel data are
            // cleared, so the sixteen rows and their model entries stay in place. An empty or null
            // selection does nothing at all, including no progress bar stop and no renumbering.
            if (_selectedsystemgroup != null && _selectedsystemgroup.Count > 0)
            {
                foreach (SystemGroupKeyViewModel systemGroupKey in _selectedsystemgroup)
                {
                    systemGroupKey.SelectedSystemData = null;
                    systemGroupKey.SelectedChannelData = null;
                }
                ProgressBar.StopProgressbar();
                RaisePropertyChanged("IsSystemGroupCountReached");
                // Renumbers the rows by their current positions after the selected rows have been
                // cleared.
                ResetOrder();
            }            
        }

        /// <summary>
        /// ResetOrder
        /// </summary>
        public void ResetOrder()
        {
            // Each row's Order becomes its one-based position, so the third row gets 3. IndexOf
            // scans the list once for every row, which is cheap at sixteen rows.
            foreach (SystemGroupKeyViewModel systemGroupKeyViewModel in _systemGroupList)
            {
                systemGroupKeyViewModel.Order = Convert.ToInt16((_systemGroupList.IndexOf(systemGroupKeyViewModel) + 1).ToString("000"));
            }
        }

        public void ClearAllSystemGroupParameters()
        {


            // Resets the volume only when the stored value is not already "8".
            if (DesktopFixedVolume != "8")
            {
                // The value is set through the property rather than the model, so while the screen
                // is active the analog vehicular and desktop option models also get "8", and
                // validation and notification run.
                DesktopFixedVolume = "8";

            }           


           
            if (SystemGroupList != null)
            {
                int i = 0;
                // The guarded do-while clears SelectedSystemData and SelectedChannelData on every
                // row, hidden rows included, and skips an empty list.
                if (0 < SystemGroupList.Count)
                {
                    do
                    {
                        SystemGroupList[i].SelectedSystemData = null;
                        SystemGroupList[i].SelectedChannelData = null;
                        i++;

                    } while (i < SystemGroupList.Count);
                }
                RaisePropertyChanged("IsSystemGroupCountReached");
            }

        }

        /// <summary>
        /// Read-only. The constructors are the only places that assign the backing field.
        /// </summary>
        public SystemGroupKeysModel CurrentSystemGroupKeysModel
        {
            get { return _currentSystemGroupKeysModel; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler HideEvent;

        /// <summary>
        /// The children are deactivated first, with true passed to their own ViewModelDeactivate.
        /// The base class deactivation runs last.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool hasItems = false;
            // hasItems records that at least one child was deactivated, so the bulk unsubscribe
            // for the children's events runs only when a child existed.
            foreach (SystemGroupKeyViewModel item in SystemGroupList)
            {
                item.ViewModelDeactivate(true);
                hasItems = true;
            }
            if (hasItems)
            {
                _eventAggregator.BulkUnSubscribe("SystemGroupKeyViewModel");
            }
            base.ViewModelDeactivate();
        }
    }
}
