/*
 * Presents one custom scan list: it wraps a CustomScanModel, keeps CustomScanChannel rows in an
 * observable collection mirrored by the model's ChannelCollections, and offers two priority
 * system/channel pairs both as view-model objects and as model objects (the Data properties). Add,
 * duplicate and remove change the model through CurrentPersonalityModel before the rows, then
 * refresh the dependent notifications. System and channel pick lists are rebuilt from the rows on
 * each read. Event-aggregator messages and collection-changed handlers trigger those rebuilds or
 * clear priority choices that have vanished. Error state from the base class surfaces as
 * InComplete, and the row limit depends on the active radio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Markup;
using System.Text;
using System.Data.Linq;
using System.Xml.Linq;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;
using System.Reflection;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Implements four Caliburn.Micro IHandle interfaces, so once subscribed to _eventAggregator it
    /// receives published CustomScanChannel, VoteScanChangedEA, ESKAfterHiddingSystem and
    /// CustomScanChannelEventAggregator messages through the Handle overloads below. Of the three
    /// constructors, only the copy constructor subscribes; for the others, subscription happens
    /// only when SubscribeEvents is called.
    /// </summary>
    [DefaultMember("Item")]
    public class CustomScan : ErrorModelBase, IHandle<CustomScanChannel>, IHandle<VoteScanChangedEA>, IHandle<ESKAfterHiddingSystem>, IHandle<CustomScanChannelEventAggregator>
    {
        /// <summary>
        /// Public switch read by the Order and priority channel setters: when true they raise plain
        /// NotifyOfPropertyChange, when false RaisePropertyChanged. This class never sets it, so
        /// callers decide its value.
        /// </summary>
        public bool _validationflag = false;
        /// <summary>
        /// Re-entrancy guard for GetChannelsFromSystem. It is true only while ChannelList1 or
        /// ChannelList2 is being notified, so any read of either list in that window returns the
        /// collection just built instead of rebuilding it again.
        /// </summary>
        public bool _channelLoading = false;
       
        /// <summary>
        /// Created only by the parameterless constructor, pointing back at this instance with its
        /// guid, and handed to the current personality view model as CustomScanNameHolder.
        /// </summary>
        public NameHolder _nameHolder;
        private int _order = 0;
        /// <summary>
        /// Copied from the source in the copy constructor; Name itself reads and writes the model,
        /// not this field.
        /// </summary>
        private string _name;
        /// <summary>
        /// Cached error flag. The InComplete getter recomputes it from _errors on each read, while
        /// CheckInComplete and RaiseErrorsChangedChild compare against it so they can act only when
        /// it flips.
        /// </summary>
        private bool _inComplete = false;
        /// <summary>
        /// Count kept as text by the constructors and the ItemsCount setter; the ItemsCount getter
        /// reports the model's ChannelCollections count instead.
        /// </summary>
        private string _itemsCount;
        /// <summary>
        /// View-model objects chosen for priority 1; their model counterparts live on
        /// CurrentCustomScansModel and are written by the same setters. The name fields are stored
        /// by their setters, but the name getters derive their text from the current selections.
        /// </summary>
        private object _prioritySelectedSystem1;
        private object _prioritySelectedChannel1;
        private string _prioritySelectedSystemName1;
        private string _prioritySelectedChannelName1;
        /// <summary>
        /// Allocated empty by the model and parameterless constructors; the copy constructor leaves
        /// it null.
        /// </summary>
        private List<object> _refrencedSystem;
        /// <summary>
        /// Priority 2 counterparts of the priority 1 fields above, kept in step with
        /// CurrentCustomScansModel in the same way.
        /// </summary>
        private object _prioritySelectedSystem2;
        private object _prioritySelectedChannel2;
        private string _prioritySelectedSystemName2;
        private string _prioritySelectedChannelName2;
        /// <summary>
        /// Source of the conventional, P25 conventional and group sets searched by the channel
        /// collection handlers; only the copy constructor assigns it, from its source.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        /// <summary>
        /// Shared scratch list. SystemList, SystemListData, SystemList2 and LoadSystemsList each
        /// replace it with a fresh collection, so it holds whichever list was built last.
        /// </summary>
        private ObservableCollection<object> _systemList;
        /// <summary>
        /// Priority 1 and 2 channel pick lists, rebuilt by GetChannelsFromSystem from the rows that
        /// use the matching priority system.
        /// </summary>
        private ObservableCollection<object> _channelList1;
        private ObservableCollection<object> _channelList2;
        /// <summary>
        /// View rows of this scan. Declared as object, but every loop casts the entries to
        /// CustomScanChannel. ResetOrder copies their models into
        /// CurrentCustomScansModel.ChannelCollections in the same order.
        /// </summary>
        private ObservableCollection<object> _cScanCollections;
        /// <summary>
        /// Rows currently selected in the grid; RemoveCustomScanChannels and
        /// DuplicateCustomScanChannels act on these, and IsSelectedChannelHidden inspects them.
        /// </summary>
        private ObservableCollection<CustomScanChannel> _selectedCustomScanChannels;
        private CustomScanChannel _selectedCustomScanChannel;
        /// <summary>
        /// Last error-free name. The Name setter keeps it while a name the model flags is in place,
        /// and RevertNameIfError writes it back.
        /// </summary>
        private string _noErrName;
        /// <summary>
        /// The model this view model edits. Every model-backed property reads through it, so it
        /// must be set before any of them run.
        /// </summary>
        private CustomScanModel _currentCustomScansModel;

        #region Constructor

        /// <summary>
        /// Builds a second view model over the same CustomScanModel instance as copy. The model
        /// reference, base sets view model and event aggregator are shared, while the system and
        /// channel lists are new collections holding the same elements. Each row is rebuilt with
        /// the CustomScanChannel copy constructor, error state is copied from copy's guid, and
        /// subscriptions and the row handler are wired last, after every collection exists.
        /// </summary>
        public CustomScan(CustomScan copy) : base(copy)
        {
            try
            {
                SetDefaultErrorFields();
                _baseSetsViewModel = copy._baseSetsViewModel;
                _eventAggregator = copy._eventAggregator;
                _order = copy._order;
                _name = copy._name;
                _inComplete = copy._inComplete;
                _currentCustomScansModel = copy._currentCustomScansModel;

                // New collections, so later edits to one view model's pick lists do not change the
                // other's; the elements themselves are shared references.
                _systemList = new ObservableCollection<object>();
                _channelList1 = new ObservableCollection<object>();
                _channelList2 = new ObservableCollection<object>();

                if (copy._systemList != null)
                {
                    foreach (object sys in copy._systemList)
                    {
                        _systemList.Add(sys);
                    }
                }

                
                if (copy._channelList1 != null)
                {
                    foreach (object chl in copy._channelList1)
                    {
                        _channelList1.Add(chl);
                    }
                }

                if (copy._channelList2 != null)
                {
                    foreach (object chl in copy._channelList2)
                    {
                        _channelList2.Add(chl);
                    }
                }

                // Only the view-side priority objects are copied here. The model-side priorities
                // already match, because both view models use the same CustomScanModel.
                _prioritySelectedSystem1 = copy._prioritySelectedSystem1;
                _prioritySelectedChannel1 = copy._prioritySelectedChannel1;

                _prioritySelectedSystem2 = copy._prioritySelectedSystem2;
                _prioritySelectedChannel2 = copy._prioritySelectedChannel2;

                // Unlike the three lists above, copy._cScanCollections is not null-checked, so the
                // source must have a row collection. Just before each row copy, the shared detail
                // grid view model's CustomScanData is pointed at this new instance, so the grid
                // refers to this scan while its rows are created.
                _cScanCollections = new ObservableCollection<object>();
                foreach (CustomScanChannel channelNames in copy._cScanCollections)
                {
                    PersonalityDistributor._currentPersViewModel.customScanChannelDetailedGridViewModel.CustomScanData = this;
                    CustomScanChannel cScan = new CustomScanChannel(channelNames);
                    _cScanCollections.Add(cScan);
                }
                // Selection starts empty in the copy, and this constructor does not attach
                // SelectedChannels_Changed to it.
                _selectedCustomScanChannels = new ObservableCollection<CustomScanChannel>();
                // Taken from the source; it equals the new collection's count, since every source
                // row was copied.
                _itemsCount = copy._cScanCollections.Count.ToString();

                // Error entries recorded under the source's guid are attached to this instance.
                // The error panel name and the priority notifications are then refreshed before
                // subscribing.
                CopyErrorFromParent(copy._guid, this);
                UpdateNameInErrorPanel(Name);
                ValidateSystems();
                _eventAggregator.Subscribe(this);
                SubscribeEvents();
                // Attached after the copy loop, so adding the copied rows does not run
                // Channels_Changed.
                _cScanCollections.CollectionChanged += Channels_Changed;
            }
            catch
            {
                //if the constructor throws an exception, we need to call Dispose to cleanup 
                //DataElementModel stuff, the CTOR will throw another exception, so it doesn't
                //need to be specified here.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Wraps an existing CustomScanModel with an empty row collection; no rows are created from
        /// model.ChannelCollections here. Both collections get their change handlers at once, and
        /// no aggregator subscription is made.
        /// </summary>
        public CustomScan(CustomScanModel model) : base(model)
        {
            try
            {
                _refrencedSystem = new List<object>();
                _cScanCollections = new ObservableCollection<object>();                
                _selectedCustomScanChannels = new ObservableCollection<CustomScanChannel>();
                // Always "0" at this point, since the collection was just created.
                _itemsCount = Convert.ToString(_cScanCollections.Count);
                _cScanCollections.CollectionChanged += Channels_Changed;
                _selectedCustomScanChannels.CollectionChanged += SelectedChannels_Changed;
                _currentCustomScansModel = model;
            }
            catch
            {
                //if the constructor throws an exception, we need to call Dispose to cleanup 
                //DataElementModel stuff, the CTOR will throw another exception, so it doesn't
                //need to be specified here.
                base.Dispose(true);
                throw;
            }
        }
        
        /// <summary>
        /// Creates a brand new custom scan. It makes a NameHolder for this instance, adds a new
        /// CustomScanModel through CurrentPersonalityModel, and takes the aggregator from the
        /// current personality view model when one exists. If CreateOption yields null, no model is
        /// attached and CurrentCustomScansModel stays null.
        /// </summary>
        public CustomScan() : base()
        {
            try
            {

            // The holder carries both this object and its guid, so the personality view model can
            // reach the scan through CustomScanNameHolder.
            _nameHolder = new NameHolder() { @object = this };
            _nameHolder._guid = _guid;
            
            #region General
              
            // When CreateOption yields an option model, AddCollections appends a new
            // CustomScanModel to its CustomScanList. That model becomes the one this view model
            // edits.
            CustomScanOptionModel customScanModel = CurrentPersonalityModel.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
            if (customScanModel != null)
            {
                CustomScanModel _tempcustomScanModel = CurrentPersonalityModel.AddCollections<CustomScanModel>(customScanModel, customScanModel.CustomScanList) as CustomScanModel;
                _currentCustomScansModel = _tempcustomScanModel;
                // The new model's CurrentPersonalityModel is cleared. The Name setter tracks
                // _noErrName only when that reference is non-null, so on a fresh scan a flagged
                // name leaves nothing for RevertNameIfError to restore.
                _tempcustomScanModel.CurrentPersonalityModel = null;
                CurrentElement = _currentCustomScansModel;
            }
            // Without a current personality view model, both the aggregator assignment and the
            // name holder registration are skipped.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                PersonalityDistributor._currentPersViewModel.CustomScanNameHolder = _nameHolder;
            }

            #endregion


            // Same empty collections as the model constructor, but no CollectionChanged handlers
            // are attached here.
            _refrencedSystem = new List<object>();
            _cScanCollections = new ObservableCollection<object>();
            _selectedCustomScanChannels = new ObservableCollection<CustomScanChannel>();
            _itemsCount = Convert.ToString(_cScanCollections.Count);

            }
            catch
            {
                //if the constructor throws an exception, we need to call Dispose to cleanup 
                //DataElementModel stuff, the CTOR will throw another exception, so it doesn't
                //need to be specified here.
                base.Dispose(true);
                throw;
            }

        }

        #endregion


        #region  Destructor

        /// <summary>
        /// With disposing true, each non-null row is disposed, and this instance is detached from
        /// the aggregator and from its own collection events. The finally block makes
        /// base.Dispose(true) run even if that cleanup throws. With disposing false, no managed
        /// objects are touched and the call goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Rows are disposed first, while this instance's own subscriptions are still
                    // in place; null entries are skipped.
                    foreach (CustomScanChannel cScan in _cScanCollections)
                    {
                        if (cScan != null)
                            cScan.Dispose();
                    }

                    _eventAggregator.Unsubscribe(this);
                    _cScanCollections.CollectionChanged -= Channels_Changed;
                    UnSubscribeEvents();

                }
                finally
                {
                    //If we are disposing, explicitly call the base 
                    base.Dispose(true);
                }
            }
            else                             
            {
                base.Dispose(false);
            }
        }
        #endregion Destructor


        #region Events

        /// <summary>
        /// Raised by RaiseIsNameUnique, whose listeners report the answer through
        /// ValidStringEventArgs.Valid. The YAML serializer is told never to write it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

        #endregion Events


        #region Eventaggregators
        /// <summary>
        /// After a system is hidden, the priority system bindings are refreshed first and the pick
        /// lists are rebuilt after; SystemList leaves out hidden systems except the current
        /// priority system 1.
        /// </summary>
        public virtual void Handle(ESKAfterHiddingSystem obj)
        {
            NotifyOfPropertyChange("PrioritySelectedSystem1");
            NotifyOfPropertyChange("PrioritySelectedSystem2");
            LoadSystemsList();
        }

        /// <summary>
        /// Rebuilds the system lists and, by notifying ChannelList1 and ChannelList2, makes their
        /// getters rebuild the channel lists from the current rows.
        /// </summary>
        public virtual void Handle(CustomScanChannelEventAggregator CustomCha)
        {
            LoadSystemsList();
            NotifyOfPropertyChange("ChannelList1");
            NotifyOfPropertyChange("ChannelList2");
        }

        /// <summary>
        /// Refreshes only the system pick lists; the channel lists are left as they are.
        /// </summary>
        public virtual void Handle(VoteScanChangedEA voteScanChanged)
        {
            LoadSystemsList();
        }

        /// <summary>
        /// Allows us to notify the ViewModel when channels get added to the array
        /// </summary>
        /// <param name="cScan"></param>
        public virtual void Handle(CustomScanChannel cScan)
        {
            // Only channels that belong to this scan update the count, so messages published for
            // rows of other scans are ignored. The count shown still comes from the model, since
            // the ItemsCount getter reads ChannelCollections.
            if (_cScanCollections.Contains(cScan))
            {
                this.ItemsCount = Convert.ToString(_cScanCollections.Count);
            }
        }

        #endregion

        #region Event handers

        /// <summary>
        /// Runs on every addition or removal in the row collection; assigning ItemsCount raises its
        /// change notification so the view re-reads the model count.
        /// </summary>
        public void Channels_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            this.ItemsCount = Convert.ToString(_cScanCollections.Count);
        }      

        /// <summary>
        /// A selection change can change whether a selected row points at a hidden system, so that
        /// flag is refreshed. Only the model constructor attaches this handler.
        /// </summary>
        public void SelectedChannels_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange("IsSelectedChannelHidden");
        }
        #endregion

        #region De-Activation
        public override void ViewModelDeactivate()
        {
            //Need to loop through and Deactivate all the Child objects.
            bool aktivierung = false;

            // Every row is deactivated before the rows' aggregator subscriptions are removed in
            // bulk by their type name. The aktivierung flag records that at least one row existed,
            // which keeps _cScanCollections[0] from being read on an empty collection.
            foreach (CustomScanChannel cScan in _cScanCollections)
            {
                cScan.ViewModelDeactivate(true);
                aktivierung = true;
            }
            if (aktivierung) _eventAggregator.BulkUnSubscribe(_cScanCollections[0].GetType().Name);//As we don't put CustomChannel as a child to customscan.Moved to here.

            base.ViewModelDeactivate();
        }

        #endregion De-Activation


        #region Properties

        /// <summary>
        /// Stored on the model, not in _name. The setter upper-cases and trims non-null input, so "
        /// scan a " becomes "SCAN A". The old name is saved in _noErrName if the model had no Name
        /// error before the write, and the save is dropped if it still has none after. So
        /// _noErrName stays set only when an error-free name was replaced by one the model flags.
        /// Both checks need the model's CurrentPersonalityModel to be non-null.
        /// </summary>
        [CompareProperty("Name", 1, false, "", "", false)]
        public string Name
        {
            get
            {
                return CurrentCustomScansModel.Name;
            }
            set
            {
                if (value != null) value = value.ToUpper().Trim();
                if (CurrentCustomScansModel.CurrentPersonalityModel != null && CurrentCustomScansModel.HasPropertyError("Name") == null)
                    _noErrName = CurrentCustomScansModel.Name;
                CurrentCustomScansModel.Name = value;
                if (CurrentCustomScansModel.CurrentPersonalityModel != null && CurrentCustomScansModel.HasPropertyError("Name") == null)
                    _noErrName = null;
                RaisePropertyChanged("Name");
                RaisePropertyChanged("InComplete");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                // Recomputed from _errors on every read, so it is true whenever the base class
                // holds at least one error and false for a null or empty error collection;
                // _inComplete is refreshed as a side effect.
                if (null != _errors && _errors.Count > 0)
                    _inComplete = true;
                else
                    _inComplete = false;

                return _inComplete;
            }
        }

        /// <summary>
        /// This property is used of to on the number of channels at a particular instance in a Custom Scan collection .
        /// </summary>
        public string ItemsCount
        {
            // Reports the model's ChannelCollections count, for example "12" for twelve model
            // children, whatever was last assigned. Assigning any value stores it in _itemsCount
            // and raises ItemsCount; the handlers and ResetOrder use this to make the view re-read
            // the model count.
            get
            {
                return CurrentCustomScansModel.ChannelCollections.Count.ToString();
            }
            set
            {
                _itemsCount = value;
                NotifyOfPropertyChange("ItemsCount");
            }
        }

        /// <summary>
        /// Property to give current order number
        /// </summary>
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
                // avoid validation error while loading
                if (_validationflag)
                {
                    NotifyOfPropertyChange("Order");
                }
                else
                {
                    RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Read only property to get the max custom scan channels allowed by Radio type.
        /// </summary>
        public int MaxCustomScanChannels
        {
            // Starts at 50 and becomes 100 when the active radio ID equals the first Radios value
            // tested or CommonFunctionalities.IsXLType accepts it. It is recomputed from
            // CurrentPersonalityModel on every read.
            get
            {
                int MaxCustomscanchannels = 50;
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL_200P_VHF) ||
                    CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    MaxCustomscanchannels = 100;
                }
                return MaxCustomscanchannels;
            }
        }
        
        /// <summary>
        /// This property get as true for radio type selectd as XL200P..
        /// </summary>
        
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            // True when the active radio ID matches any of the Radios values listed, or IsXLType
            // accepts it; false otherwise. AddCustomScanChannels and DuplicateCustomScanChannels
            // show their limit message only for these supported types and refuse silently for all
            // others.
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL_200P_VHF) &&
                    !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200P_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200P_UHF1) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200P_RF1_UHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL200P_RF2_800) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185P_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185P_UHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7300_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7300_UHF1) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7400_800) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7350_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7350_UHF1) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7500_VHF) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P7500_UHF1) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.QUANTAR_VHF_136_174MHz) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.QUANTAR_UHF1_380_512MHz) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P5400_800_821_870MHz) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.P5400) 
                   )
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Property array to user defined Channel collection
        /// </summary>
        [CompareProperty("Custom Scan Collection", 6, false, "", "Order", false)] 
        public ObservableCollection<object> CScanCollections
        {
            // Returns the live view collection. There is no setter, so the instance stays the one
            // created in the constructor, and the handlers attached to it stay valid.
            get
            {
                return _cScanCollections;
            }
        }

        /// <summary>
        /// Property array to user defined Child Data Collection
        /// Used only from ProxyRPm2Helper to make data compatible with comparelib
        /// </summary>
        [CompareProperty("Custom Scan Collection", 6, false, "", "Order", false)] 
        public ObservableCollection<ChildDataElementModel> CScanCollectionsData
        {
            get
            {
                // Exposes the model's child list directly; ResetOrder rebuilds it so it follows
                // the row order of CScanCollections.
                return  CurrentCustomScansModel.ChannelCollections;
            }
        }

        /// <summary>
        /// Property array to keep track of channels being selected in System channel grid
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<CustomScanChannel> SelectedCustomScanChannels
        {
            get { return _selectedCustomScanChannels; }
            set
            {
                _selectedCustomScanChannels = value;
                RaisePropertyChanged("SelectedCustomScanChannels");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCustomScanChannelCountReached
        {
            // True while the model holds fewer children than MaxCustomScanChannels, false once it
            // reaches the limit. With a limit of 50, 49 children give true and 50 give false. A
            // null child list counts as room left.
            get
            {
                if (CScanCollectionsData != null && CScanCollectionsData.Count >= MaxCustomScanChannels)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This property atleast true only if any of the selected channels are linked to hidden system
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSelectedChannelHidden
        {
            // Only rows with a system are checked; each system is cast with as BaseSystem before
            // IsHidden is read. An empty selection gives false.
            get
            {
                foreach (var cscch in SelectedCustomScanChannels)
                {
                    if (cscch.SelectedSystem != null && (cscch.SelectedSystem as BaseSystem).IsHidden)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsCustomScanMaxLimitCountExceeded
        {
            get
            {
                // ItemsCount is the model child count as text, parsed back here. The limit counts
                // as exceeded only when strictly above the maximum: 51 against 50 is true, exactly
                // 50 is false.
                return Convert.ToInt32(ItemsCount) > MaxCustomScanChannels ? true : false;
            }
        }

        /// <summary>
        /// Returns the public message used for CustomScanMaxLimitCountExceeded
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string MsgCustomScanMaxLimitCountExceeded
        {
            get
            {
                // The text is looked up through the translator by resource key, so it follows the
                // current language.
                return Translate.Translate("InfoMsgTryToEcdCustomScanMxLmt").ToString();
            }
        }
        
        /// <summary>
        /// Subscribe the UI changed events.
        /// </summary>
        public void SubscribeEvents()
        {
            // Subscribes this instance to the aggregator, hooks the base class's
            // IsErrorCountChanged to CheckInComplete, and adds SetsCollection_Changed on the rows.
            // Dispose calls UnSubscribeEvents, which undoes the same three.
            _eventAggregator.Subscribe(this);
            this.IsErrorCountChanged += new EventHandler(ErrCountChanged);
            _cScanCollections.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
        }

        /// <summary>
        /// Unsubscribe the UI changed events.
        /// </summary>
        public void UnSubscribeEvents()
        {
            // Removal uses new delegate instances. .NET delegates compare equal when they target
            // the same method on the same object, so these calls detach the handlers added in
            // SubscribeEvents.
            this.IsErrorCountChanged -= new EventHandler(ErrCountChanged);
            _cScanCollections.CollectionChanged -= new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
            _eventAggregator.Unsubscribe(this);
        }

        public void ErrCountChanged(Object _sender,EventArgs _event)
        {
            // Keeps InComplete in step whenever the base class reports a change in the error
            // count.
            CheckInComplete();
        }

        /// <summary>
        /// Property array to hold all the system list of a particular Custom scan 
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemList
        {
            get
            {
                // Rebuilt on every read from the rows' view-model systems, each listed once in row
                // order. A hidden system is left out unless it is the current priority system 1,
                // so the selected value stays available. Rows on systems A, B, A, with B hidden
                // and not priority 1, give [A]. Each read replaces the shared _systemList.
                _systemList = new ObservableCollection<object>();
                if (CScanCollections != null && CScanCollections.Count > 0)
                {
                    foreach (CustomScanChannel cscch in _cScanCollections)
                    {
                        if (cscch.SelectedSystem != null && !_systemList.Contains(cscch.SelectedSystem))
                        {
                            BaseSystem ss = (cscch.SelectedSystem as BaseSystem);
                            if (!ss.IsHidden || this.PrioritySelectedSystem1 == ss)
                                _systemList.Add(cscch.SelectedSystem);
                        }
                    }
                }

                return _systemList;
            }
        }

        /// <summary>
        /// Property used only from ProxyRPm2Helper to mae data compatible with comparelib
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemListData
        {
            get
            {
                // Same rule as SystemList, but over the rows' model systems, and the hidden
                // exception is matched against the priority 1 model system.
                _systemList = new ObservableCollection<object>();
                if (CScanCollections != null && CScanCollections.Count > 0)
                {
                    foreach (CustomScanChannel cscch in _cScanCollections)
                    {
                        if (cscch.SelectedSystemData != null && !_systemList.Contains(cscch.SelectedSystemData))
                        {
                            SystemModel ss = (cscch.SelectedSystemData as SystemModel);
                            if (!ss.IsHidden || this.PrioritySelectedSystem1Data == ss)
                                _systemList.Add(cscch.SelectedSystemData);
                        }
                    }
                }

                return _systemList;
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SystemList2
        {
            get
            {
                // Model-system list for the priority 2 picker. It is identical to SystemListData
                // except that the hidden system kept is the priority 2 selection.
                _systemList = new ObservableCollection<object>();
                if (CScanCollections != null && CScanCollections.Count > 0)
                {
                    foreach (CustomScanChannel cscch in _cScanCollections)
                    {
                        if (cscch.SelectedSystemData != null && !_systemList.Contains(cscch.SelectedSystemData))
                        {
                            SystemModel ss = (cscch.SelectedSystemData as SystemModel);
                            if (!ss.IsHidden || this.PrioritySelectedSystem2Data == ss)
                                _systemList.Add(cscch.SelectedSystemData);
                        }
                    }
                }

                return _systemList;
            }
        }


        /// <summary>
        /// Property array to hold all the channel list specific to the priority system 1 selected in Custom Scan form
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelList1
        {
            get
            {
                // With a priority system 1 and no load in progress, each read rebuilds
                // _channelList1 through GetChannelsFromSystem; during a load, the list just built
                // is returned. Without a priority system, the list is replaced with an empty one.
                if (PrioritySelectedSystem1Data != null && _channelLoading == false)
                {
                    GetChannelsFromSystem(PrioritySelectedSystem1Data);
                }
                if (PrioritySelectedSystem1Data == null)
                {
                    _channelList1 = new ObservableCollection<object>();
                }
                return _channelList1;
            }
            set
            {
                _channelList1 = value;
                RaisePropertyChanged("ChannelList1");
            }
        }

        /// <summary>
        /// Property array to hold all the channel list specific to the priority system 2 selected in Custom Scan form
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> ChannelList2
        {
            get
            {
                // Same flow as ChannelList1, driven by priority system 2.
                if (PrioritySelectedSystem2Data != null && _channelLoading == false)
                {
                    GetChannelsFromSystem(PrioritySelectedSystem2Data);
                }
                if (PrioritySelectedSystem2Data == null)
                {
                    _channelList2 = new ObservableCollection<object>();
                }
                return _channelList2;
            }
            set
            {
                _channelList2 = value;
                RaisePropertyChanged("ChannelList2");
            }
        }

        /// <summary>
        /// Property to bind the system selected for priority system 1
        /// </summary>
        public object PrioritySelectedSystem1
        {
            get
            {
                return _prioritySelectedSystem1;
            }
            set
            {
                // Only null or one of three exact view-model types is accepted, compared by full
                // type name, so subclasses are rejected as well; any other value is ignored with
                // no notification. For a system, the matching model is written to
                // CurrentCustomScansModel. For null, only the view field is cleared and the
                // model's priority system keeps its previous value, which GetChannelsFromSystem
                // then works from.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                {
                    _prioritySelectedSystem1 = value;
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem1 = (value as ConvSystem).CurrentConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem1 = (value as P25ConvSystem).CurrentP25ConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem1 = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
                        }
                    }
                    GetChannelsFromSystem(CurrentCustomScansModel.PrioritySelectedSystem1);
                    RaisePropertyChanged("PrioritySelectedSystemName1");
                    RaisePropertyChanged("PrioritySelectedSystem1");
                    RaisePropertyChanged("ChannelList1");
                    RaisePropertyChanged("PrioritySelectedChannel1");
                    RaisePropertyChanged("InComplete");
                }
            }
        }

        /// <summary>
        /// Property to bind the system selected for priority system 1 .Used only from ProxyRPm2Helper to mae data compatible with comparelib
        /// </summary>
        [CompareProperty("Priority 1 System", 2, true, "Name", "", false)] 
        public object PrioritySelectedSystem1Data
        {
            get
            {
                return CurrentCustomScansModel.PrioritySelectedSystem1;
            }
            set
            {
                // Accepts null or one of three exact model types; anything else leaves the
                // selection and notifications untouched. After the change check, the same value is
                // stored again, the channel list is rebuilt for it, and a null system clears
                // priority channel 1 as well.
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvSystemModel" || value.GetType().ToString() == "RPM2_Model.P25ConvSystemModel" || value.GetType().ToString() == "RPM2_Model.P25TrunkSystemModel")
                {
                    // Compared by reference. Only a real change clears priority channel 1 through
                    // its Data setter, so a channel from the old system is never kept, while
                    // reselecting the same system leaves the channel alone.
                    if (CurrentCustomScansModel.PrioritySelectedSystem1 != (value as SystemModel))
                    {
                        CurrentCustomScansModel.PrioritySelectedSystem1 = (value as SystemModel);
                        PrioritySelectedChannel1Data = null;
                    }

                    CurrentCustomScansModel.PrioritySelectedSystem1 = (value as SystemModel);                    
                    GetChannelsFromSystem(CurrentCustomScansModel.PrioritySelectedSystem1);
                    if (CurrentCustomScansModel.PrioritySelectedSystem1 == null)
                    {
                        PrioritySelectedChannel1Data = null;
                    }

                    //to be sure that the system will be updated after P25TrunkInfo updated
                    if (_errors.Count == 0 || _errors.Count == 1)
                        CurrentPersonalityModel.PersonalityEventAggregator.Publish(new CustomScanEventAggregator(this));

                    RaisePropertyChanged("PrioritySelectedSystemName1Data");
                    RaisePropertyChanged("PrioritySelectedSystem1Data");
                    RaisePropertyChanged("ChannelList1");
                    RaisePropertyChanged("PrioritySelectedChannel1Data");
                    RaisePropertyChanged("InComplete");
                }
            }
        }

        /// <summary>
        /// Property to bind the system selected for priority system 2
        /// </summary>
        public object PrioritySelectedSystem2
        {
            get
            {
                return _prioritySelectedSystem2;
            }
            set
            {
                // Mirror of PrioritySelectedSystem1 for priority 2, with the same type filter and
                // the same handling of null.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem" || value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                {
                    _prioritySelectedSystem2 = value;
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem2 = (value as ConvSystem).CurrentConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem2 = (value as P25ConvSystem).CurrentP25ConvSystemModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
                        {
                            CurrentCustomScansModel.PrioritySelectedSystem2 = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
                        }
                    }
                    GetChannelsFromSystem(CurrentCustomScansModel.PrioritySelectedSystem2);
                    RaisePropertyChanged("PrioritySelectedSystemName2");
                    RaisePropertyChanged("PrioritySelectedSystem2");
                    RaisePropertyChanged("ChannelList2");
                    RaisePropertyChanged("PrioritySelectedChannel2");
                    RaisePropertyChanged("InComplete");
                }
            }
        }

        /// <summary>
        /// Property to bind the system selected for priority system 2  .Used only from ProxyRPm2Helper to mae data compatible with comparelib
        /// </summary>
        [CompareProperty("Priority 2 System", 4, true, "Name", "", false)]
        public object PrioritySelectedSystem2Data
        {
            get
            {
                return CurrentCustomScansModel.PrioritySelectedSystem2;
            }
            set
            {
                // Same flow as PrioritySelectedSystem1Data, with two differences. On a real change
                // it raises the system and channel notifications immediately as well as at the
                // end. The message is published on this view model's _eventAggregator rather than
                // the personality model's aggregator.
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvSystemModel" || value.GetType().ToString() == "RPM2_Model.P25ConvSystemModel" || value.GetType().ToString() == "RPM2_Model.P25TrunkSystemModel")
                {
                    if (CurrentCustomScansModel.PrioritySelectedSystem2 != (value as SystemModel))
                    {
                        CurrentCustomScansModel.PrioritySelectedSystem2 = (value as SystemModel);
                        PrioritySelectedChannel2Data = null;
                        RaisePropertyChanged("PrioritySelectedSystem2Data");
                        RaisePropertyChanged("PrioritySelectedChannel2Data");
                    }
                    CurrentCustomScansModel.PrioritySelectedSystem2 = (value as SystemModel);
                    GetChannelsFromSystem(CurrentCustomScansModel.PrioritySelectedSystem2);
                    if (CurrentCustomScansModel.PrioritySelectedSystem2 == null)
                    {
                        PrioritySelectedChannel2Data = null;
                    }

                    // As for priority 1, the message is published only while at most one error is
                    // recorded.
                    if (_errors.Count == 0 || _errors.Count == 1)
                        _eventAggregator.Publish(new CustomScanEventAggregator(this));

                    RaisePropertyChanged("PrioritySelectedSystemName2Data");
                    RaisePropertyChanged("PrioritySelectedSystem2Data");
                    RaisePropertyChanged("ChannelList2");
                    RaisePropertyChanged("PrioritySelectedChannel2Data");
                    RaisePropertyChanged("InComplete");
                }
            }
        }

        /// <summary>
        /// Property to bind the channel selected for priority channel 1 
        /// </summary>
        public object PrioritySelectedChannel1
        {
            get
            {
                return _prioritySelectedChannel1;
            }
            set
            {
                // Accepts null or one of three exact channel or group view-model types, and the
                // matching model goes to CurrentCustomScansModel. As with the system setters, null
                // clears only the view field. _validationflag picks NotifyOfPropertyChange or
                // RaisePropertyChanged, as in Order.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                {
                    _prioritySelectedChannel1 = value;
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel1 = (value as ConvChannelViewModel).CurrentConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel1 = (value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel1 = (value as P25Group).CurrentP25GroupModel;
                        }
                    }
                    if(_validationflag)
                    {
                        NotifyOfPropertyChange("PrioritySelectedChannel1");
                        NotifyOfPropertyChange("InComplete");
                        NotifyOfPropertyChange("PrioritySelectedChannelName1");
                    }
                    else
                    {
                        RaisePropertyChanged("PrioritySelectedChannel1");
                        RaisePropertyChanged("InComplete");
                        RaisePropertyChanged("PrioritySelectedChannelName1");
                    }

                }
            }
        }


        /// <summary>
        /// Property to bind the channel selected for priority channel 1 .Used only from ProxyRPm2Helper to mae data compatible with comparelib
        /// </summary>
        [CompareProperty("Priority 1 Channel", 3, true, "ChannelName", "", false)]
        public object PrioritySelectedChannel1Data
        {
            get
            {
                return CurrentCustomScansModel.PrioritySelectedChannel1;
            }
            set
            {
                // Writes the model directly, with no view-model lookup. _validationflag chooses
                // the notification path, as in Order.
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25GroupModel")
                {
                    CurrentCustomScansModel.PrioritySelectedChannel1 = (value as ChildDataElementModel);
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("PrioritySelectedChannel1Data");
                        NotifyOfPropertyChange("InComplete");
                        NotifyOfPropertyChange("PrioritySelectedChannelName1");
                    }
                    else
                    {
                        RaisePropertyChanged("PrioritySelectedChannel1Data");
                        RaisePropertyChanged("InComplete");
                        RaisePropertyChanged("PrioritySelectedChannelName1");
                    }
                }
            }
        }

        /// <summary>
        /// Property to bind the channel selected for priority channel 2
        /// </summary>
        public object PrioritySelectedChannel2
        {
            get
            {
                return _prioritySelectedChannel2;
            }
            set
            {
                // Mirror of PrioritySelectedChannel1 for priority 2, with the same type filter and
                // notification rule.
                if (value == null || value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel" || value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                {
                    _prioritySelectedChannel2 = value;
                    if (value != null)
                    {
                        if (value.GetType().ToString() == "RPM2_ViewModel.ConvChannelViewModel")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel2 = (value as ConvChannelViewModel).CurrentConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvChannelViewModel")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel2 = (value as P25ConvChannelViewModel).CurrentP25ConvChannelModel;
                        }
                        else if (value.GetType().ToString() == "RPM2_ViewModel.P25Group")
                        {
                            CurrentCustomScansModel.PrioritySelectedChannel2 = (value as P25Group).CurrentP25GroupModel;
                        }
                    }
                    if(_validationflag)
                    {
                        NotifyOfPropertyChange("PrioritySelectedChannel2");
                        NotifyOfPropertyChange("InComplete");
                        NotifyOfPropertyChange("PrioritySelectedChannelName2");
                    }
                    else
                    {
                        RaisePropertyChanged("PrioritySelectedChannel2");
                        RaisePropertyChanged("InComplete");
                        RaisePropertyChanged("PrioritySelectedChannelName2");
                    }
                }
            }
        }

        /// <summary>
        /// Property to bind the channel selected for priority system 2.Used only from ProxyRPm2Helper to mae data compatible with comparelib
        /// </summary>
        [CompareProperty("Priority 2 Channel", 5, true, "ChannelName", "", false)]
        public object PrioritySelectedChannel2Data
        {
            get
            {
                return CurrentCustomScansModel.PrioritySelectedChannel2;
            }
            set
            {
                // Mirror of PrioritySelectedChannel1Data for priority 2; the first notification it
                // raises uses the view-model name PrioritySelectedChannel2.
                if (value == null || value.GetType().ToString() == "RPM2_Model.ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25ConvChannelModel" || value.GetType().ToString() == "RPM2_Model.P25GroupModel")
                {
                    CurrentCustomScansModel.PrioritySelectedChannel2 = (value as ChildDataElementModel);
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange("PrioritySelectedChannel2");
                        NotifyOfPropertyChange("InComplete");
                        NotifyOfPropertyChange("PrioritySelectedChannelName2");
                    }
                    else
                    {
                        RaisePropertyChanged("PrioritySelectedChannel2");
                        RaisePropertyChanged("InComplete");
                        RaisePropertyChanged("PrioritySelectedChannelName2");
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PrioritySelectedSystemName1
        {
            get
            {
                // Derived from the selected view-model system on each read. Both conventional
                // system types are cast to ConvSystem, P25CONVSYS to P25ConvSystem and P25TRKSYS
                // to P25TrunkSystem. Any other type, or no selection, gives an empty string. Since
                // the getter does not read the stored field, assigning only raises a notification.
                if (_prioritySelectedSystem1 != null)
                {
                    BaseSystem newSys = (BaseSystem)PrioritySelectedSystem1;
                    if (newSys.Type == SystemType.CONVENTIONAL ||  newSys.Type == SystemType.MotoTrbo)
                        return ((ConvSystem)_prioritySelectedSystem1).Name;
                    if (newSys.Type == SystemType.P25CONVSYS)
                        return ((P25ConvSystem)_prioritySelectedSystem1).Name;
                    else if (newSys.Type == SystemType.P25TRKSYS)
                        return ((P25TrunkSystem)_prioritySelectedSystem1).Name;
                    return "";
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _prioritySelectedSystemName1 = value;
                RaisePropertyChanged("PrioritySelectedSystemName1");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PrioritySelectedSystemName2
        {
            get
            {
                // Same derivation as PrioritySelectedSystemName1, using the priority 2 selection.
                if (_prioritySelectedSystem2 != null)
                {
                    BaseSystem newSys = (BaseSystem)PrioritySelectedSystem2;
                    if (newSys.Type == SystemType.CONVENTIONAL ||  newSys.Type == SystemType.MotoTrbo)
                        return ((ConvSystem)_prioritySelectedSystem2).Name;
                    if (newSys.Type == SystemType.P25CONVSYS)
                        return ((P25ConvSystem)_prioritySelectedSystem2).Name;
                    else if (newSys.Type == SystemType.P25TRKSYS)
                        return ((P25TrunkSystem)_prioritySelectedSystem2).Name;
                    return "";
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _prioritySelectedSystemName2 = value;
                RaisePropertyChanged("PrioritySelectedSystemName2");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PrioritySelectedChannelName1
        {
            get
            {
                // Built from the model as the channel Order, a space, then its Name, so order 3
                // with name "FIRE" gives "3 FIRE". A single space is returned when there is no
                // channel, no priority system 1, or the channel name is null or empty.
                if (CurrentCustomScansModel.PrioritySelectedChannel1 != null)
                {
                    if (CurrentCustomScansModel.PrioritySelectedSystem1 != null && !string.IsNullOrEmpty(CurrentCustomScansModel.PrioritySelectedChannel1.Name))
                    {
                        return CurrentCustomScansModel.PrioritySelectedChannel1.Order + " " + CurrentCustomScansModel.PrioritySelectedChannel1.Name;
                    }
                    else
                    {
                        return " ";
                    }
                }
                else
                {
                    return " ";
                }
            }
            set
            {
                _prioritySelectedChannelName1 = value;
                RaisePropertyChanged("PrioritySelectedChannelName1");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PrioritySelectedChannelName2
        {
            get
            {
                // Same format as PrioritySelectedChannelName1, using the priority 2 system and
                // channel.
                if (CurrentCustomScansModel.PrioritySelectedChannel2 != null)
                {
                    if (CurrentCustomScansModel.PrioritySelectedSystem2 != null && !string.IsNullOrEmpty(CurrentCustomScansModel.PrioritySelectedChannel2.Name))
                    {
                        return CurrentCustomScansModel.PrioritySelectedChannel2.Order + " " + CurrentCustomScansModel.PrioritySelectedChannel2.Name;
                    }
                    else
                    {
                        return " ";
                    }
                }
                else
                {
                    return " ";
                }
            }
            set
            {
                _prioritySelectedChannelName2 = value;
                RaisePropertyChanged("PrioritySelectedChannelName2");
            }
        }

        public CustomScanModel CurrentCustomScansModel
        {
            // Read-only; only the constructors assign the backing field.
            get { return _currentCustomScansModel; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// This method checks the with property Incomplete marked should notify an error in custom scan index
        /// </summary>
        public void CheckInComplete()
        {
            // Unlike the InComplete getter, this raises a notification only when the flag actually
            // flips, that is on the first error added or the last one removed. Repeated calls with
            // an unchanged error state raise nothing.
            if (null != _errors && _errors.Count > 0)
            {
                if (_inComplete == false)
                {
                    _inComplete = true;
                    NotifyOfPropertyChange("InComplete");
                }
            }
            else
            {
                if (_inComplete == true)
                {
                    _inComplete = false;
                    NotifyOfPropertyChange("InComplete");
                }
            }
        }

        public void RevertNameIfError()
        {
            // Restores the saved name only when one exists and differs from the current name. The
            // restore goes through the Name setter, so it is upper-cased and rechecked like any
            // other write.
            if (_noErrName != null && Name != _noErrName)
            {
                this.Name = _noErrName;
            }
        }

        /// <summary>
        /// Method to add a blank custom scan array to the list 
        /// </summary>
        public void AddCustomScanChannels()
        {
            try
            {
                // The model child is created through AddCollections after the limit is checked.
                // The view row is added only while below MaxCustomScanChannels.
                if (_cScanCollections.Count < MaxCustomScanChannels)
                {
                    CustomScanChannelModel newCustomScanChannelModel = CurrentPersonalityModel.AddCollections<CustomScanChannelModel>(
                        CurrentCustomScansModel, CurrentCustomScansModel.ChannelCollections) as CustomScanChannelModel;
                    CustomScanChannel newCustomScanChannel = new CustomScanChannel(newCustomScanChannelModel);
                    // Order is the next position. With 4 rows, (4 + 1).ToString("00") is "05",
                    // which Convert.ToInt16 parses back to 5, so the padding does not survive.
                    newCustomScanChannel.Order = Convert.ToInt16((_cScanCollections.Count + 1).ToString("00"));
                    // The new model's system references are validated before the row joins the
                    // collection, so the row is complete when Channels_Changed runs.
                    newCustomScanChannelModel.ValidateSystemsInChannel();
                    _cScanCollections.Add(newCustomScanChannel);
                    NotifyOfPropertyChange("IsCustomScanChannelCountReached");
                }
                else if (IsSupportedRadioType)
                {
                    // At the limit, the text key depends on whether the radio is the first-tested
                    // ID or accepted by IsXLType.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL_200P_VHF) &&
                        !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdCscanChannelLimit2").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                    else
                    {
                        RPMMessageBox.Show(Translate.Translate("TryToEcdCscanChannelLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name, message and stack trace, then
                // rethrown, so callers still see the exception.
                Object[] parameters = { "AddCustomScanChannels", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.SystemParameter, "CustomScan", parameters);
                throw;
            }
        }
        /// <summary>
        /// Method to remove a custom scan array from the list
        /// </summary>
        public void RemoveCustomScanChannels()
        {
            try
            {
                // A row is removed unless it is the last row carrying the pair chosen as a
                // priority system/channel. For example, take two rows on (S1, C1), with S1/C1 as
                // priority 1, both selected. The first row drops the count from 2 to 1 and is
                // removed. The second finds count 1, matches priority 1, is kept and is named in
                // the message.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("The following Channel(s)/Group(s) is assigned for P1/P2:");
                string s1 = string.Empty, s2 = string.Empty;
                // With no selection there is no progress bar, no message and no refresh.
                if (_selectedCustomScanChannels != null && _selectedCustomScanChannels.Count > 0)
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Custom Scan Channel(s)");
                    // Counts are taken once, before the loop, and decremented as rows go, so a
                    // pair keeps its last row whenever that pair is a priority selection.
                    var ssCombination = ListOfSystemChannelCombination();

                    foreach (CustomScanChannel s in _selectedCustomScanChannels)
                    {
                        // A row is checked against the priorities only when both its system and
                        // channel are set and the pair is in the counts; rows without a full pair
                        // are removed directly.
                        if (s.SelectedSystemData != null && s.SelectedChannelData != null && ssCombination.ContainsKey(s.SelectedSystemData as SystemModel) && ssCombination[s.SelectedSystemData as SystemModel].ContainsKey(s.SelectedChannelData))
                        {
                            var sDic = ssCombination[s.SelectedSystemData as SystemModel];
                            if (sDic[s.SelectedChannelData] > 1)
                            {
                                sDic[s.SelectedChannelData] -= 1;
                            }
                            else
                            {
                                // When the last row of a pair matches priority 1, its name is
                                // recorded and continue skips the removal, so the priority 2 check
                                // is never reached for that row.
                                if (CurrentCustomScansModel.PrioritySelectedSystem1 == s.SelectedSystemData && CurrentCustomScansModel.PrioritySelectedChannel1 == s.SelectedChannelData)
                                {
                                    if (CurrentCustomScansModel.PrioritySelectedChannel1 is ConvChannelModel)
                                    {
                                        s1 = "\nPriority 1 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel1 as ConvChannelModel).Name;
                                    }
                                    else if (CurrentCustomScansModel.PrioritySelectedChannel1 is P25ConvChannelModel)
                                    {
                                        s1 = "\nPriority 1 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel1 as P25ConvChannelModel).Name;
                                    }
                                    else if (CurrentCustomScansModel.PrioritySelectedChannel1 is P25GroupModel)
                                    {
                                        s1 = "\nPriority 1 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel1 as P25GroupModel).Name;
                                    }
                                    continue;
                                }
                                // Same test for priority 2. A row matching neither priority falls
                                // through and is removed, even when it was the last row of its
                                // pair.
                                if (CurrentCustomScansModel.PrioritySelectedSystem2 == s.SelectedSystemData && CurrentCustomScansModel.PrioritySelectedChannel2 == s.SelectedChannelData)
                                {
                                    if (CurrentCustomScansModel.PrioritySelectedChannel2 is ConvChannelModel)
                                    {
                                        s2 = "\nPriority 2 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel2 as ConvChannelModel).Name;
                                    }
                                    else if (CurrentCustomScansModel.PrioritySelectedChannel2 is P25ConvChannelModel)
                                    {
                                        s2 = "\nPriority 2 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel2 as P25ConvChannelModel).Name;
                                    }
                                    else if (CurrentCustomScansModel.PrioritySelectedChannel2 is P25GroupModel)
                                    {
                                        s2 = "\nPriority 2 Channel : " + (CurrentCustomScansModel.PrioritySelectedChannel2 as P25GroupModel).Name;
                                    }
                                    continue;
                                }
                            }
                        }
                        // Model first, then the view collection, then the row is disposed.
                        // Removing from _cScanCollections also runs whichever collection-changed
                        // handlers are attached.
                        bool b = CurrentPersonalityModel.RemoveOptionChildElement<CustomScanChannelModel>(CurrentCustomScansModel, s.CurrentCustomScanchannelModel, CurrentCustomScansModel.ChannelCollections);
                        _cScanCollections.Remove(s);
                        s.Dispose();
                    }
                    ValidateSystems();

                    // Only names that were actually kept are appended. The message box appears
                    // only if s1 or s2 is set, so a deletion that kept nothing shows nothing.
                    if (!string.IsNullOrEmpty(s1))
                    {
                        sb.AppendLine(s1);
                    }
                    if (!string.IsNullOrEmpty(s2))
                    {
                        sb.AppendLine(s2);
                    }

                    sb.AppendLine("\nRemove above P1/P2 selection before deleting.");
                    if (!string.IsNullOrEmpty(s1) || !string.IsNullOrEmpty(s2))
                    {
                        RPMMessageBox.Show(sb.ToString());
                    }
                    ProgressBar.StopProgressbar();
                    // After the loop: the count is refreshed, rows are renumbered through
                    // ResetOrder, the system lists are rebuilt and the channel lists re-read, so
                    // the pickers match the remaining rows.
                    this.ItemsCount = Convert.ToString(_cScanCollections.Count);
                    NotifyOfPropertyChange("IsCustomScanChannelCountReached");
                    ResetOrder();
                    LoadSystemsList();
                    NotifyOfPropertyChange("ChannelList1");
                    NotifyOfPropertyChange("ChannelList2");
                }
            }
            catch (Exception ex)
            {
                Object[] parameters = { "RemoveCustomScanChannels", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.SystemParameter, "CustomScan", parameters);
                throw;
            }
        }

        /// <summary>
        /// This method duplicates the selected channel in the grid with the  value of the selected field
        /// </summary>
        public void DuplicateCustomScanChannels()
        {
            try
            {
                CustomScanChannelModel customScanChannelModel = null;
                CustomScanChannel customScanChannel = null;
                // Does nothing without a selection.
                if (_selectedCustomScanChannels != null && _selectedCustomScanChannels.Count > 0)
                {
                    // All or nothing: the whole selection must fit. With a limit of 50, 48 rows
                    // and 3 selected, 48 + 3 = 51 exceeds it and no row is duplicated. The message
                    // rules match AddCustomScanChannels.
                    if (_cScanCollections.Count >= MaxCustomScanChannels || _selectedCustomScanChannels.Count + _cScanCollections.Count > MaxCustomScanChannels)
                    {
                        if (IsSupportedRadioType)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL_200P_VHF) &&
                                !CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                            {
                                RPMMessageBox.Show(Translate.Translate("TryToEcdCscanChannelLimit2").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            }
                            else
                            {
                                RPMMessageBox.Show(Translate.Translate("TryToEcdCscanChannelLimit").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                            }
                        }

                        return;
                    }

                    ProgressBar.ShowProgressBar("Duplicating Selected Custom Channel(s)");
                    foreach (CustomScanChannel s in _selectedCustomScanChannels)
                    {
                        // DuplicateOptionChildElement copies the model child into
                        // ChannelCollections, with ImportViewModel.ImportInitiated passed through.
                        // Each copy is appended at the end with the next order number, so
                        // duplicates follow the existing rows in selection order.
                        customScanChannelModel = CurrentPersonalityModel.DuplicateOptionChildElement<CustomScanChannelModel>(CurrentCustomScansModel, s.CurrentCustomScanchannelModel, CurrentCustomScansModel.ChannelCollections, ImportViewModel.ImportInitiated) as CustomScanChannelModel;
                        customScanChannel = new CustomScanChannel(customScanChannelModel);
                        customScanChannel.Order = Convert.ToInt16((_cScanCollections.Count + 1).ToString("00"));
                        _cScanCollections.Add(customScanChannel);
                        ItemsCount = Convert.ToString(_cScanCollections.Count);
                        NotifyOfPropertyChange("IsCustomScanChannelCountReached");
                    }
                    ProgressBar.StopProgressbar();
                    // Priority notifications are refreshed once, after all copies; copies were
                    // numbered as they were appended, so no ResetOrder call follows.
                    ValidateSystems();
                }
            }
            catch (Exception ex)
            {
                Object[] parameters = { "DuplicateCustomScanChannels", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.SystemParameter, "CustomScan", parameters);
                throw;
            }
        }

        /// <summary>
        /// This method resets the order of the channel in the grid
        /// </summary>
        public void ResetOrder()
        {
            // Rebuilds the model list from the view rows so that both share one order, numbering
            // rows 1..n by position: rows numbered 1, 3, 4 after a deletion become 1, 2, 3.
            // Because the list is cleared first, a model child without a view row drops out of
            // ChannelCollections.
            CurrentCustomScansModel.ChannelCollections.Clear();
            foreach (object s in _cScanCollections)
            {
                CustomScanChannel cs = (CustomScanChannel)s;
                // IndexOf gives the zero-based position, so the first row gets 1. ToString("00")
                // and Convert.ToInt16 cancel each other out, leaving a plain number.
                cs.Order = Convert.ToInt16((_cScanCollections.IndexOf(s) + 1).ToString("00"));
                CurrentCustomScansModel.ChannelCollections.Add(cs.CurrentCustomScanchannelModel);
            }
            // The self-assignment only raises the ItemsCount notification; the getter then reports
            // the rebuilt model count.
            this.ItemsCount = this.ItemsCount;
        }

        public void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Attached by SubscribeEvents. When Channels_Changed is attached too, both run for one
            // change and refresh the same count.
            this.ItemsCount = Convert.ToString(_cScanCollections.Count);
        }

        public void P25ConvSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // When priority system 1 is a P25 conventional system missing from SystemList, it is
            // cleared through its setter, and reassigning the channel to itself re-runs the
            // channel setter's notifications. SystemList exempts only priority system 1 from the
            // hidden filter, so a hidden priority system 2 is cleared by the second check as well.
            if (PrioritySelectedSystem1 != null && ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.P25CONVSYS && !SystemList.Contains(_prioritySelectedSystem1))
            {
                this.PrioritySelectedSystem1 = null;
                RaisePropertyChanged("PrioritySelectedSystem1");
                this.PrioritySelectedChannel1 = this.PrioritySelectedChannel1;
            }
            if (PrioritySelectedSystem2 != null && ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.P25CONVSYS && !SystemList.Contains(_prioritySelectedSystem2))
            {
                this.PrioritySelectedSystem2 = null;
                RaisePropertyChanged("PrioritySelectedSystem2");
                this.PrioritySelectedChannel2 = this.PrioritySelectedChannel2;
            }
        }

        public void ConvSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Same rule as P25ConvSystemCollection_Changed, applied to both conventional system
            // types.
            if (PrioritySelectedSystem1 != null && (((BaseSystem)PrioritySelectedSystem1).Type == SystemType.CONVENTIONAL || ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.MotoTrbo) && !SystemList.Contains(_prioritySelectedSystem1))
            {
                this.PrioritySelectedSystem1 = null;
                RaisePropertyChanged("PrioritySelectedSystem1");
                this.PrioritySelectedChannel1 = this.PrioritySelectedChannel1;
            }
            if (PrioritySelectedSystem2 != null && (((BaseSystem)PrioritySelectedSystem2).Type == SystemType.CONVENTIONAL || ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.MotoTrbo) && !SystemList.Contains(_prioritySelectedSystem2))
            {
                this.PrioritySelectedSystem2 = null;
                RaisePropertyChanged("PrioritySelectedSystem2");
                this.PrioritySelectedChannel2 = this.PrioritySelectedChannel2;
            }
        }

        public void ConvChannelCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // The priority channel is checked against each conventional set in the base sets and
            // cleared when no set contains it.
            if (_prioritySelectedChannel1 != null && (((BaseSystem)PrioritySelectedSystem1).Type == SystemType.CONVENTIONAL || ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.MotoTrbo))
            {
                bool foundChannel1 = false;
                foreach (ConvSetViewModel convSet in _baseSetsViewModel.ConvFreqSetsList)
                {
                    if (convSet.ConvChannels.Contains(_prioritySelectedChannel1))
                    {
                        foundChannel1 = true;
                        break;
                    }
                }
                if (!foundChannel1)
                {
                    PrioritySelectedChannel1 = null;
                }
            }
            // Same search for priority channel 2. Both checks cast the priority system to
            // BaseSystem, so a priority channel is expected to have a priority system alongside
            // it.
            if (_prioritySelectedChannel2 != null && (((BaseSystem)PrioritySelectedSystem2).Type == SystemType.CONVENTIONAL || ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.MotoTrbo))
            {
                bool foundChannel2 = false;
                foreach (ConvSetViewModel convSet in _baseSetsViewModel.ConvFreqSetsList)
                {
                    if (convSet.ConvChannels.Contains(_prioritySelectedChannel2))
                    {
                        foundChannel2 = true;
                        break;
                    }
                }
                if (!foundChannel2)
                {
                    PrioritySelectedChannel2 = null;
                }
            }
        }

        public void P25ConvChannelCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // A priority channel on a P25 conventional system is cleared when no P25 conventional
            // set in the base sets holds it; Any stops at the first set that does.
            if (_prioritySelectedChannel1 != null && ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.P25CONVSYS)
            {
                if (!_baseSetsViewModel.P25ConvSets.Cast<P25ConvSetViewModel>().Any(p25ConvSet => p25ConvSet.P25ConvChannels.Contains(_prioritySelectedChannel1)))
                {
                    PrioritySelectedChannel1 = null;
                }
            }
            if (_prioritySelectedChannel2 != null && ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.P25CONVSYS)
            {
                if (!_baseSetsViewModel.P25ConvSets.Cast<P25ConvSetViewModel>().Any(p25ConvSet => p25ConvSet.P25ConvChannels.Contains(_prioritySelectedChannel2)))
                {
                    PrioritySelectedChannel2 = null;
                }
            }
        }

        public void P25TrunkSystemCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Same rule as the other system handlers, applied to P25 trunk systems.
            if (PrioritySelectedSystem1 != null && ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.P25TRKSYS && !SystemList.Contains(_prioritySelectedSystem1))
            {
                this.PrioritySelectedSystem1 = null;
                RaisePropertyChanged("PrioritySelectedSystem1");
                this.PrioritySelectedChannel1 = this.PrioritySelectedChannel1;
            }
            if (PrioritySelectedSystem2 != null && ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.P25TRKSYS && !SystemList.Contains(_prioritySelectedSystem2))
            {
                this.PrioritySelectedSystem2 = null;
                RaisePropertyChanged("PrioritySelectedSystem2");
                this.PrioritySelectedChannel2 = this.PrioritySelectedChannel2;
            }
        }

        public void GroupSetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // For a P25 trunk priority system, the priority channel is a group; it is cleared when
            // no group set in the base sets contains it.
            if (_prioritySelectedChannel1 != null && ((BaseSystem)PrioritySelectedSystem1).Type == SystemType.P25TRKSYS)
            {
                if (!_baseSetsViewModel.P25GroupSets.Any(groupSet => groupSet.P25Groups.Contains(_prioritySelectedChannel1)))
                {
                    PrioritySelectedChannel1 = null;
                }
            }
            if (_prioritySelectedChannel2 != null && ((BaseSystem)PrioritySelectedSystem2).Type == SystemType.P25TRKSYS)
            {
                if (!_baseSetsViewModel.P25GroupSets.Any(groupSet => groupSet.P25Groups.Contains(_prioritySelectedChannel2)))
                {
                    PrioritySelectedChannel2 = null;
                }
            }
        }
        public bool IsTrunkSystemIdsValid()
        {
            // Picks one reference trunk system: priority 1 if it is a complete P25 trunk system,
            // else priority 2 under the same test, else the first complete trunk system among the
            // rows. With none found, the check passes. Otherwise the reference must report
            // IsIdsEqual for priority 1, priority 2 and every row's system, and the first mismatch
            // returns false.
            P25TrunkSystem ts = null;
            if (_prioritySelectedSystem1 != null && ((BaseSystem)_prioritySelectedSystem1).Type == SystemType.P25TRKSYS && !((BaseSystem)_prioritySelectedSystem1).InComplete)
            {
                ts = (P25TrunkSystem)_prioritySelectedSystem1;
            }
            else if (_prioritySelectedSystem2 != null && ((BaseSystem)_prioritySelectedSystem2).Type == SystemType.P25TRKSYS && !((BaseSystem)_prioritySelectedSystem2).InComplete)
            {
                ts = (P25TrunkSystem)_prioritySelectedSystem2;
            }
            else
            {
                foreach (CustomScanChannel cc in _cScanCollections)
                {
                    if (cc.SelectedSystem != null && ((BaseSystem)cc.SelectedSystem).Type == SystemType.P25TRKSYS && !((BaseSystem)cc.SelectedSystem).InComplete)
                    {
                        ts = (P25TrunkSystem)cc.SelectedSystem;
                        break;
                    }
                }
            
            }
            if (ts == null)
                return true;
            if (!ts.IsIdsEqual(_prioritySelectedSystem1))
                return false;
            if (!ts.IsIdsEqual(_prioritySelectedSystem2))
                return false;
            // Incomplete trunk systems are never chosen as the reference, but they are still
            // compared here like every other row system.
            foreach (CustomScanChannel cc in _cScanCollections)
                if (!ts.IsIdsEqual(cc.SelectedSystem))
                    return false;
            
            return true;
        }
        

        /// <summary>
        /// This method raises change notifications for the priority systems
        /// </summary>
        public void ValidateSystems()
        {
            // Raises notifications only. It runs after rows are copied, removed or duplicated, so
            // the priority bindings and InComplete re-read their state.
            RaisePropertyChanged("PrioritySelectedSystemName1");
            RaisePropertyChanged("PrioritySelectedSystem1");
          
            RaisePropertyChanged("PrioritySelectedSystemName2");
            RaisePropertyChanged("PrioritySelectedSystem2");
            RaisePropertyChanged("InComplete");
        }


        /// <summary>
        /// This method validates the systems in the custom scan array collection and adds to a systemlist
        /// </summary>
        public void LoadSystemsList()
        {
            // Builds an unfiltered, de-duplicated list of the rows' model systems. The SystemList
            // getters rebuild their own filtered lists on read, so the notifications below are
            // what refresh the pickers.
            _systemList = new ObservableCollection<object>();
            if (CScanCollections != null && CScanCollections.Count > 0)
            {
                foreach (CustomScanChannel cscch in _cScanCollections)
                {
                    if (cscch.SelectedSystemData != null && !_systemList.Contains(cscch.SelectedSystemData))
                    {
                        _systemList.Add(cscch.SelectedSystemData);
                    }
                }
            }

            // to cover the general case using all system types in the recreate and delete methods for raising error messages, because we don't get notified for those methods
            NotifyOfPropertyChange("SystemList");
            NotifyOfPropertyChange("SystemList2");
            NotifyOfPropertyChange("SystemListData");
            NotifyOfPropertyChange("SystemList2Data");
        }

        //METHOD TO UPDATE THE CHANNEL LIST, CALLED WHEN THE CHANNEL LISTER ADDs AN ITEM   
        public void GetChannelsFromSystem(object objSys)
        {
            try
            {
                // A null system does nothing. Each block runs only when objSys is the same object
                // as that priority's model system, so one call can rebuild both lists when both
                // priorities share a system.
                if (objSys == null) return;
                if (_channelLoading == false && objSys == PrioritySelectedSystem1Data)
                {
                    _channelList1 = new ObservableCollection<object>();
                    // Collects each channel used by a row on this system once, in row order. Rows
                    // (S1, C1), (S2, C4), (S1, C1), (S1, C2) with objSys S1 give [C1, C2]. With no
                    // rows, the list stays empty and no notification is raised.
                    if (CScanCollections != null && CScanCollections.Count > 0)
                    {
                        foreach (CustomScanChannel cscch in _cScanCollections)
                        {
                            // Rows are matched with Equals on the model system, while the block
                            // guard above uses reference equality with the priority selection.
                            if (cscch.SelectedSystemData != null && cscch.SelectedSystemData.Equals(objSys))
                            {
                                if (cscch.SelectedChannelData != null)
                                {                                   
                                    if (_channelList1!= null && !_channelList1.Contains(cscch.SelectedChannelData))
                                    {
                                        _channelList1.Add(cscch.SelectedChannelData);
                                    }
                                }
                            }
                        }
                        // The flag is raised around the notification, so a ChannelList1 read in
                        // that window returns this list instead of calling back into this method.
                        _channelLoading = true;
                        NotifyOfPropertyChange("ChannelList1");
                        _channelLoading = false;
                    }
                   
                }
                if (_channelLoading == false && objSys == PrioritySelectedSystem2Data)
                {
                    _channelList2 = new ObservableCollection<object>();
                    if (CScanCollections != null && CScanCollections.Count > 0)
                    {
                        foreach (CustomScanChannel cscch in _cScanCollections)
                        {
                            if (cscch.SelectedSystemData != null && cscch.SelectedSystemData.Equals(objSys))
                            {
                                if (cscch.SelectedChannelData != null)
                                {                                   
                                    if (_channelList2 != null && !_channelList2.Contains(cscch.SelectedChannelData))
                                    {
                                        _channelList2.Add(cscch.SelectedChannelData);
                                    }
                                }
                            }
                        }
                        _channelLoading = true;
                        NotifyOfPropertyChange("ChannelList2");
                        _channelLoading = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Object[] parameters = { "GetChannelsFromSystem", ex.Message, ex.StackTrace };
                Logger.Error(Logger.ScreenType.SystemParameter, "CustomScan", parameters);
                throw;
            }
        }
    #endregion

        #region Private Methods

        private bool RaiseIsNameUnique(string aValue)
        {
            // The handler is copied to a local before the null check, the standard pattern that
            // keeps a listener removed in between from causing a call through null. The answer is
            // whatever the listeners leave in e.Valid.
            ValidStringEventArgs e = new ValidStringEventArgs(aValue);
            EventHandler<ValidStringEventArgs> handler = IsNameUnique;
            if (handler != null)
                handler(this, e);
            return e.Valid;
        }

        private void SetDefaultErrorFields()
        {
            // Fills the error-panel record with this scan's element label, name, guid and object;
            // the child fields are cleared, so the entry refers to the scan itself rather than one
            // of its rows.
            _errorPanelFields.Element = "CustomScan";
            _errorPanelFields.Name = _name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        private void RaiseErrorsChangedChild(string propname)
        {
            // Same transition logic as CheckInComplete, but each flip also publishes this scan on
            // the aggregator, and InComplete is notified on every call, flipped or not.
            if (null != _errors && _errors.Count > 0)
            {
                if (_inComplete == false)
                {
                    _inComplete = true;
                    _eventAggregator.Publish(this);
                }
            }
            else
            {
                if (_inComplete == true)
                {
                    _inComplete = false;
                    _eventAggregator.Publish(this);
                }
            }
            NotifyOfPropertyChange("InComplete");
        }

        /// <summary>
        /// Checks if selected systems (Priority 1 and 2) are available in the SystemList 
        /// if not they will be cleared. 
        /// </summary>
        /// <param name="systemList"></param>
        private void ClearSelectedSystem(ObservableCollection<object> systemList)
        {
            // Membership is tested by reference, and a null or empty list clears both priorities.
            // Clearing goes through the Data setters, so the matching priority channel is cleared
            // and its channel list rebuilt as well.
            if (PrioritySelectedSystem1Data != null)
            {
                bool inList = false;

                if (systemList != null && systemList.Count > 0)
                {
                    foreach (object sys in systemList)
                    {
                        if (sys == PrioritySelectedSystem1Data)
                        {
                            inList = true;
                            break;
                        }
                    }
                }
                if (!inList)
                {
                    PrioritySelectedSystem1Data = null;
                }
            }
            if (PrioritySelectedSystem2Data != null)
            {
                bool inList = false;

                if (systemList != null && systemList.Count > 0)
                {
                    foreach (object sys in systemList)
                    {
                        if (sys == PrioritySelectedSystem2Data)
                        {
                            inList = true;
                            break;
                        }
                    }
                }
                if (!inList)
                {
                    PrioritySelectedSystem2Data = null;
                }
            }
        }

        private Dictionary<SystemModel, Dictionary<object, int>> ListOfSystemChannelCombination()
        {
            // dictionary with key SystemModel having a value of secondary dictionary with key channel and value as int for numberof channels
            Dictionary<SystemModel, Dictionary<object, int>> systemChannelCombination = new Dictionary<SystemModel, Dictionary<object, int>>();


            SystemModel sysModel;
            // Rows missing either a system or a channel are skipped. Rows (S1, C1), (S1, C1), (S1,
            // C2), (S2, C1) give {S1: {C1: 2, C2: 1}, S2: {C1: 1}}.
            foreach (CustomScanChannel c in CScanCollections)
            {
                if (c.SelectedSystemData != null && c.SelectedChannelData != null)
                {
                    sysModel = c.SelectedSystemData as SystemModel;
                    // Counts build up per channel inside each system's dictionary, so one channel
                    // object seen under two systems is counted separately for each.
                    if (systemChannelCombination.ContainsKey(sysModel))
                    {
                        if (systemChannelCombination[sysModel].ContainsKey(c.SelectedChannelData))
                        {
                            systemChannelCombination[sysModel][c.SelectedChannelData] += 1;
                        }
                        else
                        {
                            systemChannelCombination[sysModel].Add(c.SelectedChannelData, 1);
                        }
                    }
                    else
                    {
                        // A new system key is first added with null, then given its own inner
                        // dictionary before the first channel count is stored.
                        systemChannelCombination.Add(sysModel, null);
                        systemChannelCombination[sysModel] = new Dictionary<object, int>();
                        systemChannelCombination[sysModel].Add(c.SelectedChannelData, 1);
                    }
                }
            }
            return systemChannelCombination;
        }

        internal override void UpdateDataErrorDictionary()
        {
            // Links each model property name to the related view properties: the Data twin and the
            // display name for each priority selection, and ItemsCount for ChannelCollections.
            // Each call replaces these lists rather than adding to them.
            _dataErrors["PrioritySelectedSystem1"] = new List<string>();
            _dataErrors["PrioritySelectedSystem1"].Add("PrioritySelectedSystem1Data");
            _dataErrors["PrioritySelectedSystem1"].Add("PrioritySelectedSystemName1");

            _dataErrors["PrioritySelectedSystem2"] = new List<string>();
            _dataErrors["PrioritySelectedSystem2"].Add("PrioritySelectedSystem2Data");
            _dataErrors["PrioritySelectedSystem2"].Add("PrioritySelectedSystemName2");

            _dataErrors["PrioritySelectedChannel1"] = new List<string>();
            _dataErrors["PrioritySelectedChannel1"].Add("PrioritySelectedChannel1Data");
            _dataErrors["PrioritySelectedChannel1"].Add("PrioritySelectedChannelName1");

            _dataErrors["PrioritySelectedChannel2"] = new List<string>();
            _dataErrors["PrioritySelectedChannel2"].Add("PrioritySelectedChannel2Data");
            _dataErrors["PrioritySelectedChannel2"].Add("PrioritySelectedChannelName2");

            _dataErrors["ChannelCollections"] = new List<string>();
            _dataErrors["ChannelCollections"].Add("ItemsCount");
        }
        

    #endregion
    }
}
