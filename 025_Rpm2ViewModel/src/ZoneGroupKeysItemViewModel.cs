/*
 * Edits one zone/group key entry by wrapping a ZoneGroupKeysItemModel and passing the zone and
 * channel selections through to it. Two constructors create the personality's ZoneGroupKeys option
 * and add a new item to its collection, and the third wraps an existing item. Setting
 * SelectedZoneData clears the channel selection when the zone changes and signals that
 * ZoneChannelGroupListData, built from the zone's knob list, must be read again. Reading
 * InComplete reports whether errors exist and publishes this instance through the event aggregator
 * whenever that state flips.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ZoneGroupKeysItemViewModel : ErrorModelBase
    {
        #region Private members
        /// <summary>
        /// The error state last reported by InComplete, kept so that a publish happens only on a
        /// transition.
        /// </summary>
        private bool _inComplete;
        /// <summary>
        /// The model item that every property reads and writes; it stays null if CreateOption
        /// returns null in either creating constructor.
        /// </summary>
        private ZoneGroupKeysItemModel _zoneGroupKeysItemModel;
        #endregion
        #region Constructor

        /// <summary>
        /// Besides what the parameterless constructor does, this constructor raises change
        /// notifications for ZoneList and ZoneChannelGroupList. Exceptions are logged, shown in a
        /// message box and swallowed, so the object can still be returned without a model.
        /// </summary>
        public ZoneGroupKeysItemViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                ZoneGroupKeysOptionsModel zoneModeOptions = CurrentPersonalityModel.CreateOption<ZoneGroupKeysOptionsModel>(ViewModelEnum.ZoneGroupKeys);

                if (zoneModeOptions != null)
                {
                    _zoneGroupKeysItemModel = CurrentPersonalityModel.AddCollections<ZoneGroupKeysItemModel>(zoneModeOptions, zoneModeOptions.ZoneGroupKeysItems) as ZoneGroupKeysItemModel;
                    // Gives the new item the same personality reference as its option, so lookups
                    // from the item resolve against that personality.
                    _zoneGroupKeysItemModel.CurrentPersonalityModel = zoneModeOptions.CurrentPersonalityModel;
                    CurrentElement = _zoneGroupKeysItemModel;
                }

                this.NotifyOfPropertyChange("ZoneList");
                this.NotifyOfPropertyChange("ZoneChannelGroupList");
            }
            catch (Exception Ex)
            {
                Logger.Error(Logger.ScreenType.VM, "Zone/Group Keys", "ZoneGroupKeysItemViewModel()", Ex.Message, Ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.VM, "ZoneGroupKeysItemViewModel()", "ZoneGroupKeysItemViewModel()");
                RPMMessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Wraps an existing item as it is, without creating an option or adding anything to a
        /// collection.
        /// </summary>
        public ZoneGroupKeysItemViewModel(ZoneGroupKeysItemModel zoneGroupKeysItemModel)
            : base(zoneGroupKeysItemModel)
        {
            _zoneGroupKeysItemModel = zoneGroupKeysItemModel;
        }

        public ZoneGroupKeysItemViewModel()
        {
            try
            {
                ZoneGroupKeysOptionsModel zoneModeOptions = CurrentPersonalityModel.CreateOption<ZoneGroupKeysOptionsModel>(ViewModelEnum.ZoneGroupKeys);

                if (zoneModeOptions != null)
                {
                    _zoneGroupKeysItemModel = CurrentPersonalityModel.AddCollections<ZoneGroupKeysItemModel>(zoneModeOptions, zoneModeOptions.ZoneGroupKeysItems) as ZoneGroupKeysItemModel;
                    _zoneGroupKeysItemModel.CurrentPersonalityModel = zoneModeOptions.CurrentPersonalityModel;
                    CurrentElement = _zoneGroupKeysItemModel;
                }
            }
            catch (Exception Ex)
            {
                Logger.Error(Logger.ScreenType.VM, "Zone/Group Keys", "ZoneGroupKeysItemViewModel()", Ex.Message, Ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.VM, "ZoneGroupKeysItemViewModel()", "ZoneGroupKeysItemViewModel()");
                RPMMessageBox.Show(Ex.Message);
            }
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Reading this property has a side effect. Example: on the first read with two errors,
        /// _inComplete is false, so the instance is published, the flag becomes true and the result
        /// is true. A later read with errors still present publishes nothing. Once the errors are
        /// cleared, the next read publishes again and returns false.
        /// </summary>
        public bool InComplete
        {
            get
            {
                if (null != _errors && _errors.Count > 0)
                {
                    if (!_inComplete)
                    {
                        _eventAggregator.Publish(this);
                    }
                    _inComplete = true;
                    return true;
                }
                else
                {
                    if (_inComplete)
                    {
                        _eventAggregator.Publish(this);
                    }
                    _inComplete = false;
                    return false;
                }
            }
        }

        public int ZoneID
        {
            get { return _zoneGroupKeysItemModel.ZoneID; }
            set
            {
                _zoneGroupKeysItemModel.ZoneID = value;
                RaisePropertyChanged("ZoneID");
            }
        }

        public string SelectedZone
        {
            get { return _zoneGroupKeysItemModel.SelectedZone; }
            set
            {
                _zoneGroupKeysItemModel.SelectedZone = value;
                RaisePropertyChanged("SelectedZone");
            }
        }

        public string SelectedChannel
        {
            get { return _zoneGroupKeysItemModel.SelectedChannel; }
            set
            {
                _zoneGroupKeysItemModel.SelectedChannel = value;
                RaisePropertyChanged("SelectedChannel");
            }
        }

        public ZoneModel SelectedZoneData
        {
            get { return _zoneGroupKeysItemModel.SelectedZoneData; }
            set
            {
                // The previous zone is captured before being overwritten so that the old and new
                // values can be compared with !=; choosing the same zone again keeps the channel
                // selection.
                ZoneModel prevZoneData = _zoneGroupKeysItemModel.SelectedZoneData;
                _zoneGroupKeysItemModel.SelectedZoneData = value;
                if (prevZoneData != value)
                {
                    // Going through the property setter also resets SelectedChannel to an empty
                    // string and raises its notifications.
                    this.SelectedChannelData = null;
                }
                // A null zone stores an empty name rather than null.
                this.SelectedZone = (value != null) ? value.Name : string.Empty;
                RaisePropertyChanged("SelectedZoneData");
                this.NotifyOfPropertyChange("SelectedZone");
                this.NotifyOfPropertyChange("ZoneChannelGroupListData");
            }
        }

        public ChildDataElementModel SelectedChannelData
        {
            get { return _zoneGroupKeysItemModel.SelectedChannelData; }
            set
            {
                _zoneGroupKeysItemModel.SelectedChannelData = value;
                // The direct cast requires a ZoneKnobModel or null; any other
                // ChildDataElementModel throws InvalidCastException, and that happens after the
                // model has already been assigned.
                ZoneKnobModel channel = (ZoneKnobModel)value;
                this.SelectedChannel = (value != null) ? channel.SelectedChannelName : string.Empty;
                RaisePropertyChanged("SelectedChannelData");
                this.NotifyOfPropertyChange("SelectedChannel");
            }
        }

        /// <summary>
        /// Returns a new copy of the personality's zones on each read, or an empty list when there
        /// is no zones list.
        /// </summary>
        public ObservableCollection<ZoneModel> ZoneListData
        {
            get
            {
                ObservableCollection<ZoneModel> list = new ObservableCollection<ZoneModel>();
                if (this.CurrentPersonalityModel.ZonesList != null && this.CurrentPersonalityModel.ZonesList.Count > 0)
                {
                    foreach (ZoneModel zoneModel in this.CurrentPersonalityModel.ZonesList)
                    {
                        list.Add(zoneModel);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Builds a new list on each read; it is empty when no zone is selected, and every KnobList
        /// entry is cast to ZoneKnobModel by the foreach.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> ZoneChannelGroupListData
        {
            get
            {
                ObservableCollection<ChildDataElementModel> list = new ObservableCollection<ChildDataElementModel>();
                if (this.SelectedZoneData != null)  
                {
                    foreach (ZoneKnobModel knobModel in SelectedZoneData.KnobList)
                    {
                        list.Add(knobModel);
                    }
                }
                return list;
            }
        }
        #endregion Properties

        /// <summary>
        /// Adds nothing beyond the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        #region IDisposable Support

        /// <summary>
        /// When disposing, the instance is unsubscribed from the aggregator before the base
        /// dispose, and the finally block makes sure the base still runs if Unsubscribe throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _eventAggregator.Unsubscribe(this);
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
