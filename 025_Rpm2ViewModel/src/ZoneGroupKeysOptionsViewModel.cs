/*
 * Presents a personality's zone group key options as a collection of item view models for binding.
 * Both constructors get the options model from the current personality model and make it the
 * current element. They then fill the collection with ten new numbered items or with one wrapper
 * per stored item. OnClearAllZoneGroup resets the selections on every item, and Dispose
 * unsubscribes this instance from the event aggregator before the base disposal runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ZoneGroupKeysOptionsViewModel : ErrorModelBase
    {
        /// <summary>
        /// Items bound by the view; the constructors build them and only the property setter
        /// replaces them.
        /// </summary>
        private ObservableCollection<ZoneGroupKeysItemViewModel> _zoneGroupKeysItems;
        private ZoneGroupKeysOptionsModel _zoneGroupKeysOptionsModel;
        public ZoneGroupKeysOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            try
            {
                // CreateOption supplies the options model for the zone group key selector; it is
                // kept both in the typed field and as CurrentElement, which the new items below
                // receive cast to OptionsBase.
                var optionsModel = CurrentPersonalityModel.CreateOption<ZoneGroupKeysOptionsModel>(ViewModelEnum.ZoneGroupKeySelector);
                _zoneGroupKeysOptionsModel = optionsModel;
                CurrentElement = optionsModel;
                // The collection is created only after the model is obtained, so an exception in
                // the steps above leaves it null; OnClearAllZoneGroup checks for that.
                _zoneGroupKeysItems = new ObservableCollection<ZoneGroupKeysItemViewModel>();

                if (_zoneGroupKeysOptionsModel.ZoneGroupKeysItems.Count == 0)
                {
                    // With no stored items, ten blank items are created with ZoneID 1 through 10;
                    // the third pass, for example, gives ZoneID 3. This code adds them only to the
                    // view-model collection.
                    for (int nIndex = 1; nIndex <= 10; nIndex++)
                    {
                        ZoneGroupKeysItemViewModel item = new ZoneGroupKeysItemViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
                        item.ZoneID = nIndex;
                        _zoneGroupKeysItems.Add(item);
                    }
                }

                // The count is read again here rather than using else; each stored item model is
                // wrapped in its own item view model, in the model's order.
                if (_zoneGroupKeysOptionsModel.ZoneGroupKeysItems.Count > 0)
                {
                    foreach (ZoneGroupKeysItemModel zoneGroupKeysMappingModel in _zoneGroupKeysOptionsModel.ZoneGroupKeysItems)
                    {
                        ZoneGroupKeysItemViewModel item = new ZoneGroupKeysItemViewModel(zoneGroupKeysMappingModel);
                        _zoneGroupKeysItems.Add(item);
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are logged with message and stack trace and shown to the user; the
                // constructor then returns normally, so the instance may be only partly set up.
                Logger.Error(Logger.ScreenType.Err, "ZoneGroupKeysOptionsViewModel", "ZoneGroupKeysOptionsViewModel()", exception.Message, exception.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.Err, "ZoneGroupKeysOptionsViewModel", "ZoneGroupKeysOptionsViewModel()");
                RPMMessageBox.Show(exception.Message);
            }
        }

        public ZoneGroupKeysOptionsViewModel()
        {
            try
            {
                // Repeats the other constructor's setup without passing a personality, option or
                // window manager to the base.
                var optionsModel = CurrentPersonalityModel.CreateOption<ZoneGroupKeysOptionsModel>(ViewModelEnum.ZoneGroupKeySelector);
                _zoneGroupKeysOptionsModel = optionsModel;
                CurrentElement = optionsModel;
                _zoneGroupKeysItems = new ObservableCollection<ZoneGroupKeysItemViewModel>();

                if (_zoneGroupKeysOptionsModel.ZoneGroupKeysItems.Count == 0)
                {
                    for (int nIndex = 1; nIndex <= 10; nIndex++)
                    {
                        ZoneGroupKeysItemViewModel item = new ZoneGroupKeysItemViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
                        item.ZoneID = nIndex;
                        _zoneGroupKeysItems.Add(item);
                    }
                }

                if (_zoneGroupKeysOptionsModel.ZoneGroupKeysItems.Count > 0)
                {
                    foreach (ZoneGroupKeysItemModel zoneGroupKeysMappingModel in _zoneGroupKeysOptionsModel.ZoneGroupKeysItems)
                    {
                        ZoneGroupKeysItemViewModel item = new ZoneGroupKeysItemViewModel(zoneGroupKeysMappingModel);
                        _zoneGroupKeysItems.Add(item);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.ScreenType.Err, "ZoneGroupKeysOptionsViewModel", "ZoneGroupKeysOptionsViewModel()", exception.Message, exception.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.Err, "ZoneGroupKeysOptionsViewModel", "ZoneGroupKeysOptionsViewModel()");
                RPMMessageBox.Show(exception.Message);
            }
        }



        private void UnsubscribeEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        public void OnClearAllZoneGroup()
        {
            // A null or empty collection is skipped; otherwise each item's zone and channel
            // selections are cleared while the items stay in the collection.
            if (_zoneGroupKeysItems != null && _zoneGroupKeysItems.Count > 0)
            {

                foreach (ZoneGroupKeysItemViewModel nItem in _zoneGroupKeysItems)
                {
                    nItem.SelectedZoneData = null;
                    nItem.SelectedChannelData = null;
                }
            }
        }

        public ObservableCollection<ZoneGroupKeysItemViewModel> ZoneGroupKeysItems
        {
            get
            {
                return _zoneGroupKeysItems;
            }
            set
            {
                _zoneGroupKeysItems = value;
                RaisePropertyChanged("SelectedZone");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing runs inside try so that base disposal in finally still happens if
                // it throws; the non-disposing path does not unsubscribe.
                try
                {
                    UnsubscribeEvents();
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
