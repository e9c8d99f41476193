/*
 * Backs an editor for P25 vehicular repeater settings: a mode choice, an enable-method choice, a
 * band choice, and a grid of frequency rows, each wrapped in a P25VROptionViewModel. The three
 * selections are not kept in local fields but read from and written to the P25VROptionsModel
 * created through CreateOption. The SelectedVRModeHeader setter is the hub: it sets the enable and
 * info-icon flags and raises change notices for every dependent property. The parameterized
 * constructor either wraps the model's stored rows or, when there are none, creates sixteen new
 * ones; RemoveP25VRRows deletes selected rows, renumbers the rest and tops the grid back up to
 * sixteen. _validationflag is true during the parameterized constructor and decides whether most
 * setters call NotifyOfPropertyChange or RaisePropertyChanged.
 */
#region NameSpaces

using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Yaml.Serialization;
#endregion

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class is User control class of P25VR
    /// </summary>
    [DefaultMember("Item")]
    public class P25VROptionsViewModel : ErrorModelBase, IDisposable
    {
        #region Properties
        /// <summary>
        /// Backing text for VRModeType; m_vrmTypeList below holds its position in VRModeList,
        /// written by SetVRModeType and read by the switch in the VRModeType setter.
        /// </summary>
        public string _vrmType;
        public ushort m_vrmTypeList;

        /// <summary>
        /// Backing text for P25VREnableMethodType; the index field below changes only through
        /// SetP25VREnableMethodType.
        /// </summary>
        public string _p25vrenablemethodType;
        public ushort m_p25vrenablemethodList;

        /// <summary>
        /// Backing text for VRBBandHeaderType; the index field below changes only through
        /// SetVRBBandHeaderType.
        /// </summary>
        public string _vrbbandheaderType;
        public ushort m_vrbbandheaderList;

        /// <summary>
        /// Row lists keyed by the P25VR string: whenever that key is non-null, the P25VRList getter
        /// and setter index this dictionary with it, so a key assigned to P25VR needs a matching
        /// entry.
        /// </summary>
        public Dictionary<string, ObservableCollection<P25VROptionViewModel>> P25VRDictionary;
        public Dictionary<string, string> P25VRActivateDictionary;
        /// <summary>
        /// The rows shown in the grid; most methods here use this field directly, so they see
        /// whatever list the P25VRList getter last stored in it.
        /// </summary>
        private ObservableCollection<P25VROptionViewModel> _P25VRList;
        private ObservableCollection<P25VROptionViewModel> _P25VRTempList;
        private ObservableCollection<object> _selectedvrbf;

        private ObservableCollection<object> _individualCalls;
        /// <summary>
        /// Rows selected in the grid, held as object; RemoveP25VRRows treats each one as a
        /// P25VROptionViewModel.
        /// </summary>
        private ObservableCollection<object> _selectedIndividualCalls;

        private string _SelectedVRModeHeader;
        private List<string> _VRModeHeaderList;

        private List<string> _P25VREnableMethodList;
        private List<string> _VRBBandHeaderList;

        private string _SelectedP25VREnableMethodHeader;
        private string _SelectedVRBBandHeader;

        /// <summary>
        /// Key into P25VRDictionary, set through the P25VR property; null means P25VRList just
        /// returns the field.
        /// </summary>
        private string _p25vrb;
        /// <summary>
        /// Backing flag for IsP25VREnableMethodEnabled; with _isvrbbandheader below it is set by
        /// the mode setters.
        /// </summary>
        private bool _isp25vrenablemethodenabled;

        private bool _isvrbbandheader;
        /// <summary>
        /// Info-icon flags, set together with the enable flags by SelectedVRModeHeader.
        /// </summary>
        private bool _IsP25VREnableMethodEnabledTriggerInfoIcon;
        private bool _IsVRBBandHeaderTriggerInfoIcon;

        /// <summary>
        /// Text of the last value given to SelectedIndividualCallNumber.
        /// </summary>
        private string _selectedCallNumber;
        private string _itemsCount;
        /// <summary>
        /// Set true at the start of the parameterized constructor and false at its end; setters
        /// check it to pick NotifyOfPropertyChange (true) or RaisePropertyChanged (false).
        /// </summary>
        private bool _validationflag;
        /// <summary>
        /// Options model that holds the selected headers and the child row models; assigned once in
        /// a constructor and exposed read-only.
        /// </summary>
        private P25VROptionsModel _currentP25VROptionsModel;
        #endregion Properties

     
        /// <summary>
        /// Writes the default mode, enable method and band into the options model through the
        /// property setters, then empties the row list; _P25VRList must already exist, which the
        /// default constructor ensures by creating it first. The mode is set to "Disabled" first,
        /// so its setter clears the enable flags, and the band setter then stores "700-800 MHz"
        /// whatever value it is given.
        /// </summary>
        private void InitDefaultValues()
        {
            List<string> p25vrenablemethodList = new List<string>();
            List<string> vrmList = new List<string>();
            List<string> vrbbandheaderList = new List<string>();

            vrmList.Add("Disabled");
            vrmList.Add("XCOV");
            vrmList.Add("SOI");
            vrmList.Add("XCOV/SOI");
            p25vrenablemethodList.Add("Keypad Only");
            p25vrenablemethodList.Add("AUX I/O 1");
            p25vrenablemethodList.Add("AUX I/O 2");
            p25vrenablemethodList.Add("Keypad & AUX I/O 1");
            p25vrenablemethodList.Add("Keypad & AUX I/O 2");
            vrbbandheaderList.Add("700 MHz");
            vrbbandheaderList.Add("800 MHz");
            vrbbandheaderList.Add("700-800 MHz");
            SelectedVRModeHeader = "Disabled";
            SelectedP25VREnableMethodHeader = "Keypad Only";
            SelectedVRBBandHeader = "700-800 MHz";
            _P25VRList.Clear();
        }

        #region Constructor

        #region parameterized Constructor

        /// <summary>
        /// This constructor set all the values in the view model.
        /// </summary>
        /// <param name="options">PersonalityModel object</param>
        /// <param name="option">OptionsBase object, which will be distinguish between model and Options</param>
        /// <param name="windowManager">Window manager</param>
        public P25VROptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // Becomes true only as the last step of the try block; if any earlier step throws, the
            // finally block disposes the base object and the exception still propagates.
            bool isObjectCreationSuccessFull = false;
            try
            {

                // Every Selected* property reads and writes this options model, so it has to be
                // assigned before the SelectedVRModeHeader setter runs below.
                _currentP25VROptionsModel = options.CreateOption<P25VROptionsModel>(ViewModelEnum.P25VROptionsView);

                // From here until the end of construction, setters raise NotifyOfPropertyChange
                // instead of RaisePropertyChanged.
                _validationflag = true;
                _P25VRList = new ObservableCollection<P25VROptionViewModel>();
                _individualCalls = new ObservableCollection<object>();
                _selectedIndividualCalls = new ObservableCollection<object>();

                // Passing the model's own stored mode back through the setter runs its switch, so
                // the enable and info-icon flags match the stored mode; for "XCOV/SOI" it also
                // forces the enable method to "Keypad Only".
                SelectedVRModeHeader = CurrentP25VROptionsModel.SelectedVRModeHeader;

                // Stored rows are wrapped in model order and keep their existing Order values;
                // nothing is renumbered on this path.
                if (CurrentP25VROptionsModel.P25VRList.Count > 0)
                {
                    foreach (P25VROptionModel P25VRModel in _currentP25VROptionsModel.P25VRList)
                    {
                        P25VROptionViewModel P25VROption = new P25VROptionViewModel(P25VRModel);
                        _P25VRList.Add(P25VROption);
                    }
                }
                else
                {
                    // No stored rows: the selections are reset to their defaults, then sixteen
                    // fresh rows are created below.
                    List<string> p25vrenablemethodList = new List<string>();
                    List<string> vrmList = new List<string>();
                    List<string> vrbbandheaderList = new List<string>();
                    vrmList.Add("Disabled");
                    vrmList.Add("XCOV");
                    vrmList.Add("SOI");
                    vrmList.Add("XCOV/SOI");
                    p25vrenablemethodList.Add("Keypad Only");
                    p25vrenablemethodList.Add("AUX I/O 1");
                    p25vrenablemethodList.Add("AUX I/O 2");
                    p25vrenablemethodList.Add("Keypad & AUX I/O 1");
                    p25vrenablemethodList.Add("Keypad & AUX I/O 2");
                    vrbbandheaderList.Add("700 MHz");
                    vrbbandheaderList.Add("800 MHz");
                    vrbbandheaderList.Add("700-800 MHz");
                    SelectedVRModeHeader = "Disabled";
                    SelectedP25VREnableMethodHeader = "Keypad Only";
                    SelectedVRBBandHeader = "700-800 MHz";
                    _P25VRList.Clear();
                    // The counter starts at 16 and the do-while stops when it reaches 0, so
                    // exactly sixteen rows are added; this local name hides the P25VR property
                    // inside the block.
                    uint P25VR = 16;
                    do
                    {
                        // AddCollections creates the child model inside the options model's
                        // P25VRList, so each new grid row has a model counterpart that is saved
                        // with the options.
                        ChildDataElementModel P25VRModel = CurrentPersonalityModel.AddCollections<P25VROptionModel>(CurrentP25VROptionsModel, CurrentP25VROptionsModel.P25VRList);
                        P25VROptionViewModel P25VR1 = new P25VROptionViewModel(P25VRModel as P25VROptionModel);
                        // Order is the 1-based position: Count + 1 is formatted as three digits
                        // and converted back, so with four rows present "005" becomes 5; the
                        // padding does not change the number.
                        if ((_P25VRList != null))
                        {
                            //To set the Order field in the List of P25VR
                            P25VR1.Order = Convert.ToInt16((_P25VRList.Count + 1).ToString("000"));
                            _P25VRList.Add(P25VR1);
                            // Raised after each add so the grid re-reads the limit; the property
                            // turns false once the sixteenth row is in.
                            NotifyOfPropertyChange(() => IsVRMListCountReached);
                        }

                        //decrement P25VR by 1
                        P25VR -= 1;
                    } while (P25VR > 0);
                }

                // After construction, setter calls go through RaisePropertyChanged.
                _validationflag = false;
                isObjectCreationSuccessFull = true;
            }
            finally
            {
                // Reached when the try block threw before completing; the base object is disposed
                // before the exception continues to the caller.
                if (isObjectCreationSuccessFull == false)
                {
                    base.Dispose(true);
                }

            }
        }
        #endregion parameterized Constructor_

        #region Default Constructor
        /// <summary>
        /// Constructor for the P25 VR Options Class
        /// </summary>
        public P25VROptionsViewModel()
        {
            bool isObjectCreationSuccessFull = false;
            try
            {
                // Unlike the parameterized constructor, this one takes the personality from the
                // base class's CurrentPersonalityModel rather than from an argument.
                _currentP25VROptionsModel = CurrentPersonalityModel.CreateOption<P25VROptionsModel>(ViewModelEnum.P25VROptionsView);
                // The new options model's back link to the personality is cleared, and it becomes
                // the CurrentElement of this view model.
                _currentP25VROptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentP25VROptionsModel;
                _individualCalls = new ObservableCollection<object>();
                _selectedIndividualCalls = new ObservableCollection<object>();
                // The list must exist before InitDefaultValues, which clears it.
                _P25VRList = new ObservableCollection<P25VROptionViewModel>();
                // _validationflag is still false here, so the setters that InitDefaultValues calls
                // use RaisePropertyChanged.
                InitDefaultValues();
                // When a current personality view model exists, its event aggregator is shared;
                // SelectedIndividualCallNumber and ViewModelDeactivate both use _eventAggregator.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                }
                // InitDefaultValues has just cleared the list, so the count stored here is "0".
                ItemsCount = Convert.ToString(_P25VRList.Count);
                isObjectCreationSuccessFull = true;
            }
            finally
            {
                if (isObjectCreationSuccessFull == false)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion Default Constructor

        #endregion vrbConstructor

        #region Functions

        #region Dispose

        /// <summary>
        /// Both branches forward to the base class with the same flag; with disposing true, the
        /// finally block makes the base disposal run.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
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

        #endregion Dispose
        #region public methods

        /// <summary>
        /// This method is used for reset the order.
        /// </summary>
        public void ResetOrder()
        {
            // Delegates to ResetOrderICall, which renumbers every row by its position.
            ResetOrderICall();
        }

        /// <summary>
        /// This method is used for reset the order.
        /// </summary>
        public void ResetOrderICall()
        {
            // Each row's Order becomes its index plus one, so rows A, B, C get 1, 2, 3. IndexOf
            // searches from the start for each row, so the same instance listed twice would get
            // the number of its first position. Failures are logged and rethrown with the original
            // stack.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", "ResetOrderICall()");
                foreach (var rtz in _P25VRList)
                {
                    rtz.Order = _P25VRList.IndexOf(rtz) + 1;
                }
                Logger.TraceExitMethod(Logger.ScreenType.View, "P25VROptionsViewModel", "ResetOrderICall()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Presentation, "P25VROptionsViewModel", "ResetOrderICall()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method is used to remove rows in the grid.
        /// </summary>
        public void RemoveP25VRRows()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", "RemoveP25VRRows()");
                // The conditions short-circuit left to right, so the confirmation dialog appears
                // only when at least one row is selected, and nothing changes if the user does not
                // confirm.
                if ((SelectedIndividualCalls != null) && SelectedIndividualCalls.Count > 0 && DeleteConfirmationDialogHandle())
                {
                    // Stays true only if every selected row has both Repeater_TX and Repeater_RX
                    // empty; selecting two blank rows therefore just clears the selection and
                    // deletes nothing.
                    bool isNoFrequencyFound = true;
                    foreach (P25VROptionViewModel P25VriCall in SelectedIndividualCalls)
                    {
                        if (!(string.IsNullOrEmpty(P25VriCall.Repeater_TX) && string.IsNullOrEmpty(P25VriCall.Repeater_RX)))
                        {
                            isNoFrequencyFound = false;
                            break;
                        }
                    }
                    if (isNoFrequencyFound)
                    {
                        SelectedIndividualCalls.Clear();
                        return;
                    }

                    // Snapshot of the rows in their current order, used below to rebuild the list
                    // after it is cleared.
                    var tempP25VRList = new ObservableCollection<P25VROptionViewModel>(_P25VRList);
                    if (_P25VRList != null)
                    {
                        // Deleting from the options model's child list and disposing the row does
                        // not change _P25VRList while it is being enumerated; the list is cleared
                        // only after the loop.
                        foreach (var P25VROption in _P25VRList)
                        {
                            if (SelectedIndividualCalls.Contains(P25VROption))
                            {
                                CurrentPersonalityModel.RemoveOptionChildElement<P25VROptionModel>(CurrentP25VROptionsModel, P25VROption.CurrentP25VROptionModel, CurrentP25VROptionsModel.P25VRList);
                                P25VROption.Dispose();
                            }
                        }

                        _P25VRList.Clear();
                    }

                    ProgressBar.ShowProgressBar("Deleting Selected Frequency(s)");

                    // Survivors are renumbered consecutively in their old order, and order ends
                    // one past their count. Example: deleting rows 3 and 7 of 16 leaves 14 rows
                    // numbered 1 to 14 and order = 15.
                    int order = 1;
                    foreach (var P25VR in tempP25VRList)
                    {
                        if (!SelectedIndividualCalls.Contains(P25VR))
                        {
                            P25VR.Order = order;
                            _P25VRList.Add(P25VR);
                            order++;
                        }
                        else
                        {
                            Logger.Info(Logger.ScreenType.View, "P25VROptionsViewModel", "RemoveP25VRRows()", "P25 Vehicular Repeater Frequencies order ", P25VR.Order, "is removed");
                        }
                    }

                    // Tops the grid back up to sixteen rows: with order = 15 the loop runs for i =
                    // 15 and 16, adding two blank rows, each with its own child model. If sixteen
                    // or more rows survive, no rows are added.
                    for (int i = order; i <= 16; i++)
                    {
                        ChildDataElementModel P25VRModel = CurrentPersonalityModel.AddCollections<P25VROptionModel>(CurrentP25VROptionsModel, CurrentP25VROptionsModel.P25VRList);
                        P25VROptionViewModel P25VR = new P25VROptionViewModel(P25VRModel as P25VROptionModel);
                        if ((_P25VRList != null))
                        {
                            //To set the Order field in the List of P25VR
                            P25VR.Order = Convert.ToInt16((_P25VRList.Count + 1).ToString("000"));
                            _P25VRList.Add(P25VR);
                        }
                    }
                    // Raised once after the rebuild so the row-limit binding re-reads the new
                    // count.
                    NotifyOfPropertyChange(() => IsVRMListCountReached);
                    ProgressBar.StopProgressbar();
                }
                Logger.TraceExitMethod(Logger.ScreenType.View, "P25VROptionsViewModel", "RemoveP25VRRows()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Presentation, "P25VROptionsViewModel", "RemoveP25VRRows()", ex.Message, ex.StackTrace);
                throw;
            }

        }

        #endregion Public Methods

        #endregion Functions
        #region Getters and Setters

        /// <summary>
        /// When the P25VR key is non-null, the getter replaces the backing field with that key's
        /// dictionary entry, so later direct uses of _P25VRList see the list chosen by the last
        /// read; the setter stores the list in both places.
        /// </summary>
        public ObservableCollection<P25VROptionViewModel> P25VRList
        {
            get
            {
                if (_p25vrb != null)
                {
                    _P25VRList = P25VRDictionary[_p25vrb];
                }
                return _P25VRList;
            }
            set
            {
                _P25VRList = value;
                if (_p25vrb != null)
                {
                    P25VRDictionary[_p25vrb] = _P25VRList;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => P25VRList);
                }
                else
                {
                    RaisePropertyChanged(() => P25VRList);
                }
            }
        }

        /// <summary>
        /// True while the list is null or has fewer than sixteen rows, false from sixteen on; it is
        /// not serialized.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVRMListCountReached
        {
            get
            {
                // The current row list is compared against the sixteen-row limit.
                if (_P25VRList != null && _P25VRList.Count >= 16)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Builds a new list on each read; its order sets the indices that VRModeType uses:
        /// "Disabled" 0, "XCOV" 1, "SOI" 2, "XCOV/SOI" 3.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> VRModeList
        {
            get
            {
                List<string> VRModeList = new List<string>();
                VRModeList.Add("Disabled");
                VRModeList.Add("XCOV");
                VRModeList.Add("SOI");
                VRModeList.Add("XCOV/SOI");
                return VRModeList;
            }
        }

        /// <summary>
        /// The setter stores the text and its index from VRModeList, then switches on that index.
        /// Text not in the list gives IndexOf -1, which the ushort cast turns into 65535, so it
        /// falls into the default branch and enables both controls. SetVRModeType reads
        /// PersonalityDistributor._currentPersViewModel.Name for its trace, so that view model must
        /// be set.
        /// </summary>
        public string VRModeType
        {
            get 
            { 
                return _vrmType; 
            }
            set 
            { 
                _vrmType = value;
                SetVRModeType((ushort)VRModeList.IndexOf(value));
                switch (m_vrmTypeList)
                {
                    case 0:
                        IsP25VREnableMethodEnabled = false;
                        IsVRBBandHeader = false;
                        break;
                    // Index 3 is "XCOV/SOI"; besides enabling both controls it raises a change
                    // notice for P25VREnableMethodType.
                    case 3:
                        IsP25VREnableMethodEnabled = true;
                        IsVRBBandHeader = true;
                        _P25VREnableMethodList = new List<string>();
                        _P25VREnableMethodList.Add("Keypad Only");
                        if (_validationflag)
                        {
                            NotifyOfPropertyChange(() => P25VREnableMethodType);
                        }
                        else
                        {
                            RaisePropertyChanged(() => P25VREnableMethodType);
                        }
                        break;
                    default:
                        IsP25VREnableMethodEnabled = true;
                        IsVRBBandHeader = true;
                        break;
                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => VRModeType);
                }
                else
                {
                    RaisePropertyChanged(() => VRModeType);
                }
            }
        }

        /// <summary>
        /// Depends on the mode stored in the options model, which must be non-null here: "XCOV/SOI"
        /// offers only "Keypad Only", any other mode offers all five methods. SelectedVRModeHeader
        /// raises a change notice for this property, so the choices refresh when the mode changes.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> P25VREnableMethodList
        {
            get
            {
                List<string> P25VREnableMethodList = new List<string>();
                if (CurrentP25VROptionsModel.SelectedVRModeHeader.Equals("XCOV/SOI") == true)
                {
                    P25VREnableMethodList.Add("Keypad Only");
                }
                else
                {
                    P25VREnableMethodList.Add("Keypad Only");
                    P25VREnableMethodList.Add("AUX I/O 1");
                    P25VREnableMethodList.Add("AUX I/O 2");
                    P25VREnableMethodList.Add("Keypad & AUX I/O 1");
                    P25VREnableMethodList.Add("Keypad & AUX I/O 2");
                }
                return P25VREnableMethodList;
            }
        }

        /// <summary>
        /// Plain text with change notice; it is not stored in the options model.
        /// </summary>
        public string P25VREnableMethodType
        {
            get
            {
                return _p25vrenablemethodType;
            }

            set
            {
                _p25vrenablemethodType = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => P25VREnableMethodType);
                }
                else
                {
                    RaisePropertyChanged(() => P25VREnableMethodType);
                }
            }

        }

        /// <summary>
        /// Fixed list of three bands, rebuilt on each read and not serialized.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> VRBBandHeaderList
        {
            get
            {
                List<string> VRBBandHeaderList = new List<string>();
                VRBBandHeaderList.Add("700 MHz");
                VRBBandHeaderList.Add("800 MHz");
                VRBBandHeaderList.Add("700-800 MHz");
                return VRBBandHeaderList;
            }
        }

        /// <summary>
        /// Plain text with change notice; it is not stored in the options model.
        /// </summary>
        public string VRBBandHeaderType
        {
            get 
            {
                return _vrbbandheaderType;
            }
            set
            {
                _vrbbandheaderType = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => VRBBandHeaderType);
                }
                else
                {
                    RaisePropertyChanged(() => VRBBandHeaderType);
                }
            }

        }

        /// <summary>
        /// Reads and writes the mode in the options model and sets the dependent flags from it.
        /// "Disabled" turns off both enable flags and both info icons; "XCOV", "SOI" and "XCOV/SOI"
        /// turn all four on. Any other text leaves the flags as they were. Change notices for every
        /// dependent property are raised after the switch.
        /// </summary>
        public string SelectedVRModeHeader
        {
            get
            {
                return CurrentP25VROptionsModel.SelectedVRModeHeader;
            }

            set
            {
                // Stored before the switch and before the notices, so P25VREnableMethodList and
                // SelectedVRBBandHeader already see the new mode when the bindings re-read them.
                CurrentP25VROptionsModel.SelectedVRModeHeader = value;
                List<string> vrmList = new List<string>();
                vrmList.Clear();
                List<string> vrbbandheaderList = new List<string>();
                vrbbandheaderList.Clear();
                switch (value)
                {
                    case "Disabled":
                        IsP25VREnableMethodEnabled = false;
                        IsVRBBandHeader = false;
                        IsP25VREnableMethodEnabledTriggerInfoIcon = false;
                        IsVRBBandHeaderTriggerInfoIcon = false;
                        vrmList.Add("Keypad Only");
                        vrmList.Add("AUX I/O 1");
                        vrmList.Add("AUX I/O 2");
                        vrmList.Add("Keypad & AUX I/O 1");
                        vrmList.Add("Keypad & AUX I/O 2");
                        vrbbandheaderList.Add("700 MHz");
                        vrbbandheaderList.Add("800 MHz");
                        vrbbandheaderList.Add("700-800 MHz");
                        break;

                    case "XCOV":
                        IsP25VREnableMethodEnabledTriggerInfoIcon = true;
                        IsP25VREnableMethodEnabled = true;
                        IsVRBBandHeader = true;
                        IsVRBBandHeaderTriggerInfoIcon = true;
                        vrmList.Add("Keypad Only");
                        vrmList.Add("AUX I/O 1");
                        vrmList.Add("AUX I/O 2");
                        vrmList.Add("Keypad & AUX I/O 1");
                        vrmList.Add("Keypad & AUX I/O 2");
                        vrbbandheaderList.Add("700 MHz");
                        vrbbandheaderList.Add("800 MHz");
                        vrbbandheaderList.Add("700-800 MHz");
                        break;
                    case "SOI":
                        IsP25VREnableMethodEnabled = true;
                        IsVRBBandHeader = true;
                        IsP25VREnableMethodEnabledTriggerInfoIcon = true;
                        IsVRBBandHeaderTriggerInfoIcon = true;
                        vrmList.Add("Keypad Only");
                        vrmList.Add("AUX I/O 1");
                        vrmList.Add("AUX I/O 2");
                        vrmList.Add("Keypad & AUX I/O 1");
                        vrmList.Add("Keypad & AUX I/O 2");
                        vrbbandheaderList.Add("700 MHz");
                        vrbbandheaderList.Add("800 MHz");
                        vrbbandheaderList.Add("700-800 MHz");
                        break;
                    case "XCOV/SOI":
                        IsP25VREnableMethodEnabledTriggerInfoIcon = true;
                        IsVRBBandHeaderTriggerInfoIcon = true;
                        IsP25VREnableMethodEnabled = true;
                        IsVRBBandHeader = true;
                        vrmList = new List<string>();
                        vrmList.Add("Keypad Only");
                        // The only case that changes another selection: it forces the enable
                        // method to "Keypad Only", the single entry P25VREnableMethodList offers
                        // for this mode.
                        SelectedP25VREnableMethodHeader = vrmList[0];
                        vrbbandheaderList.Add("700 MHz");
                        vrbbandheaderList.Add("800 MHz");
                        vrbbandheaderList.Add("700-800 MHz");
                        break;
                    default:

                        break;

                }
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => SelectedVRModeHeader);
                }
                else
                {
                    RaisePropertyChanged(() => SelectedVRModeHeader);
                }

                // These notices are raised through NotifyOfPropertyChange whatever _validationflag
                // is, so bound views refresh the flags, icons and the enable-method choices after
                // every mode change.
                NotifyOfPropertyChange(() => SelectedP25VREnableMethodHeader);
                NotifyOfPropertyChange(() => SelectedVRBBandHeader);
                NotifyOfPropertyChange(() => P25VREnableMethodType);
                NotifyOfPropertyChange(() => SelectedVRModeHeader);
                NotifyOfPropertyChange(() => IsP25VREnableMethodEnabled);
                NotifyOfPropertyChange(() => IsVRBBandHeader);
                NotifyOfPropertyChange(() => IsP25VREnableMethodEnabledTriggerInfoIcon);
                NotifyOfPropertyChange(() => IsVRBBandHeaderTriggerInfoIcon);
                NotifyOfPropertyChange(() => P25VREnableMethodList);
            }
        }

        /// <summary>
        /// Stored in the options model; the write and the change notice happen only when the value
        /// differs from the stored one.
        /// </summary>
        public string SelectedP25VREnableMethodHeader
        {
            get
            {
                return CurrentP25VROptionsModel.SelectedP25VREnableMethodHeader;
            }
            set
            {
                if (CurrentP25VROptionsModel.SelectedP25VREnableMethodHeader != value)
                {
                    CurrentP25VROptionsModel.SelectedP25VREnableMethodHeader = value;

                    if (_validationflag)
                    {
                        NotifyOfPropertyChange(() => SelectedP25VREnableMethodHeader);
                    }
                    else
                    {
                        RaisePropertyChanged(() => SelectedP25VREnableMethodHeader);
                    }
                }
            }
        }

        /// <summary>
        /// While the stored mode is "Disabled", any different value is replaced by "700-800 MHz":
        /// setting "700 MHz" stores "700-800 MHz". The comparison uses the requested value, so
        /// repeating "700 MHz" repeats the replacement and the notice. The stored mode must be
        /// non-null for the Equals call.
        /// </summary>
        public string SelectedVRBBandHeader
        {
            get
            {
                return CurrentP25VROptionsModel.SelectedVRBBandHeader;
            }
            set
            {
                if (CurrentP25VROptionsModel.SelectedVRBBandHeader != value)
                {
                    CurrentP25VROptionsModel.SelectedVRBBandHeader = (CurrentP25VROptionsModel.SelectedVRModeHeader.Equals("Disabled")) ? "700-800 MHz" : value;
                    
                    if (_validationflag)
                    {
                        NotifyOfPropertyChange(() => SelectedVRBBandHeader);
                    }
                    else
                    {
                        RaisePropertyChanged(() => SelectedVRBBandHeader);
                    }
                }
            }
        }


        /// <summary>
        /// Key that picks which dictionary list P25VRList returns; setting it raises a notice only
        /// for P25VR, so P25VRList is re-read only when something next reads it.
        /// </summary>
        public string P25VR
        {
            get
            {
                return _p25vrb;
            }
            set
            {
                _p25vrb = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => P25VR);
                }
                else
                {
                    RaisePropertyChanged(() => P25VR);
                }

            }
        }
  
        /// <summary>
        /// Set by SelectedVRModeHeader; it always uses NotifyOfPropertyChange, whatever
        /// _validationflag is.
        /// </summary>
        public bool IsP25VREnableMethodEnabledTriggerInfoIcon
        {
            get
            {
                return _IsP25VREnableMethodEnabledTriggerInfoIcon;

            }
            set
            {
                _IsP25VREnableMethodEnabledTriggerInfoIcon = value;
                NotifyOfPropertyChange(() => IsP25VREnableMethodEnabledTriggerInfoIcon);

            }
        }

        /// <summary>
        /// Set by SelectedVRModeHeader alongside IsVRBBandHeader; it always uses
        /// NotifyOfPropertyChange.
        /// </summary>
        public bool IsVRBBandHeaderTriggerInfoIcon
        {
            get
            {
                return _IsVRBBandHeaderTriggerInfoIcon;

            }
            set
            {
                _IsVRBBandHeaderTriggerInfoIcon = value;
                NotifyOfPropertyChange(() => IsVRBBandHeaderTriggerInfoIcon);

            }
        }
        #region VR Mode

        /// <summary>
        /// This method is used to get VR Mode
        /// </summary>
        public ushort GetVRModeType()
        {
            // Logs method entry only; like all the Get/Set pairs here it reads
            // PersonalityDistributor._currentPersViewModel.Name, so that view model must be set.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "GetVRModeType()");
            return m_vrmTypeList;
        }

        /// <summary>
        /// This method is used to set VR Mode
        /// </summary>
        /// <param name="VRModeTypeList"></param>
        public void SetVRModeType(ushort VRModeTypeList)
        {
            // Stores the index only; it does not change the VRModeType text or any flags.
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetVRModeType(VRModeTypeList)");
            m_vrmTypeList = VRModeTypeList;
            Logger.TraceExitMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetVRModeType(VRModeTypeList)");
        }

        #endregion

        #region P25 VR Enable Method

        /// <summary>
        /// This method is used to get P25 VR Enable Method
        /// </summary>
        public ushort GetP25VREnableMethodType()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "GetP25VREnableMethodType()");
            // Returns the last index passed to SetP25VREnableMethodType; 0 if it was never called.
            return m_p25vrenablemethodList;
        }

        /// <summary>
        /// This method is used to set P25 VR Enable Method
        /// </summary>
        /// <param name="P25VREnableMethodTypeList"></param>
        public void SetP25VREnableMethodType(ushort P25VREnableMethodTypeList)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetP25VREnableMethodType(P25VREnableMethodList)");

            // Stores the index only; it does not change P25VREnableMethodType or the selection in
            // the options model.
            m_p25vrenablemethodList = P25VREnableMethodTypeList;
            Logger.TraceExitMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetP25VREnableMethodType(P25VREnableMethodList)");
        }
        #endregion

        #region VR B. Band Header

        /// <summary>
        /// This method is used to get VR B. Band Header
        /// </summary>
        public ushort GetVRBBandHeaderType()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "GetVRBBandHeaderType()");
            // Returns the last index passed to SetVRBBandHeaderType; 0 if it was never called.
            return m_vrbbandheaderList;
        }

        /// <summary>
        /// This method is used to set VR B. Band Header
        /// </summary>
        /// <param name="VRBBandHeaderList"></param>
        public void SetVRBBandHeaderType(ushort VRBBandHeaderList)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetVRBBandHeaderType(VRBBandHeaderList)");
            // Stores the index only; it does not change VRBBandHeaderType or the selection in the
            // options model.
            m_vrbbandheaderList = VRBBandHeaderList;
            Logger.TraceExitMethod(Logger.ScreenType.View, "P25VROptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetVRBBandHeaderType(VRBBandHeaderList)");
        }

        #endregion
        /// <summary>
        /// The setter also raises a notice for the matching info-icon property, so bindings re-read
        /// the icon even when only the enable flag changed.
        /// </summary>
        public bool IsP25VREnableMethodEnabled
        {
            get
            {
                return _isp25vrenablemethodenabled;
            }
            set
            {
                _isp25vrenablemethodenabled = value;
                NotifyOfPropertyChange(() => IsP25VREnableMethodEnabled);

                NotifyOfPropertyChange(() => IsP25VREnableMethodEnabledTriggerInfoIcon);
            }
        }

        /// <summary>
        /// Like IsP25VREnableMethodEnabled, the setter also raises a notice for the matching
        /// info-icon property.
        /// </summary>
        public bool IsVRBBandHeader
        {
            get
            {
                return _isvrbbandheader;
            }
            set
            {
                _isvrbbandheader = value;
                NotifyOfPropertyChange(() => IsVRBBandHeader);

                NotifyOfPropertyChange(() => IsVRBBandHeaderTriggerInfoIcon);
            }
        }

        /// <summary>
        /// Check whether the selected radio type is supported
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True only when the active radio's RadioID equals one of three Radios values
                // converted to int; it is not serialized.
                if ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.P25_BIGBANDMACOMM))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.P25_BIGBAND))
                    || (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.P25_WIDEBANDBASE_SLIM)))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// This property is used for Setting the Individual Call
        /// </summary>
        public string SelectedIndividualCallNumber
        {
            get
            {
                return this._selectedCallNumber;
            }
            set
            {
                // Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric
                // text; the count is also passed to the current personality view model's
                // ICallsReserved.
                this._selectedCallNumber = value;
                int numOfIndividualCalls = Convert.ToInt32(value);
                PersonalityDistributor._currentPersViewModel.ICallsReserved = numOfIndividualCalls;
                // Rows are only added, never removed: with 16 rows and value "20", rows 17 to 20
                // are appended, while "10" leaves all 16. Rows added here come from the
                // parameterless P25VROptionViewModel constructor, so no child model is created
                // through AddCollections.
                if (_P25VRList.Count < numOfIndividualCalls && _P25VRList.Count != numOfIndividualCalls)
                {
                    do
                    {
                        P25VROptionViewModel individualCall = new P25VROptionViewModel();
                        individualCall.Order = Convert.ToInt16((_P25VRList.Count + 1).ToString("000"));
                        _P25VRList.Add(individualCall);
                    } while (_P25VRList.Count != numOfIndividualCalls);
                }
                // For each of the first n rows, the transmit value is passed back through its own
                // setter and then CheckInComplete is called; a zero or negative count skips this
                // loop.
                for (int indICallCnt = 0; indICallCnt < numOfIndividualCalls; indICallCnt++)
                {
                    _P25VRList[indICallCnt].Repeater_TX = _P25VRList[indICallCnt].Repeater_TX;
                    _P25VRList[indICallCnt].CheckInComplete();
                }
                // _eventAggregator must be set before this setter runs; the default constructor
                // copies it from the current personality view model.
                _eventAggregator.Publish(this);

                NotifyOfPropertyChange(() => SelectedIndividualCallNumber);
                NotifyOfPropertyChange("IndividualCalls");
            }
        }

        /// <summary>
        /// gets and sets the no of items containd in the icall grid
        /// </summary>
        public string ItemsCount
        {
            // Text of the row count; the default constructor fills it, and the row operations in
            // this class do not update it.
            get
            {
                return this._itemsCount;
            }
            set
            {
                this._itemsCount = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => ItemsCount);
                }
                else
                {
                    RaisePropertyChanged(() => ItemsCount);
                }
            }
        }

        /// <summary>
        /// gets and sets the individual  selected index
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedIndividualCalls
        {
            // RemoveP25VRRows enumerates this collection as P25VROptionViewModel, so any other
            // object type in it would fail that cast.
            get
            {
                return this._selectedIndividualCalls;
            }
            set
            {
                this._selectedIndividualCalls = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => SelectedIndividualCalls);
                }
                else
                {
                    RaisePropertyChanged(() => SelectedIndividualCalls);
                }
            }
        }

        /// <summary>
        /// Read-only; assigned once by whichever constructor ran.
        /// </summary>
        public P25VROptionsModel CurrentP25VROptionsModel
        {
            get
            {
                return _currentP25VROptionsModel;
            }
        }

        /// <summary>
        /// Goes through the P25VRList getter, so the dictionary entry for the current key may
        /// replace the field first. Each row is deactivated, the bulk unsubscribe happens only if
        /// at least one row existed, and the base deactivation always runs.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            bool isDeactivated = false;
            foreach (P25VROptionViewModel VrVMs in P25VRList)
            {
                VrVMs.ViewModelDeactivate(true);
                isDeactivated = true;
            }
            if (isDeactivated)
            {
                _eventAggregator.BulkUnSubscribe("P25VROptionsViewModel");
            }
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// When ShowDeleteConfirmation is on, DeleteCheckFlag is reset, the translated prompt is
        /// shown, and the result is true only for Yes; when it is off, the result is true without
        /// asking. The personality synopsis must be a PersonalitySynopsisViewModel, or the cast
        /// yields null and the call fails.
        /// </summary>
        private bool DeleteConfirmationDialogHandle()
        {
            bool isOk = false;
            string messageBoxText = Translate.Translate("AreYouSureSetDelMsg").ToString();
            if (CommonFunctionalities.ShowDeleteConfirmation)
            {
                (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteCheckFlag = false;
                MessageBoxResult Result = (CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel).DeleteConfirmShow(messageBoxText);
                if (Result == MessageBoxResult.Yes)
                {
                    isOk = true;
                }
            }
            else
                isOk = true;

            return isOk;
        }

        #endregion Getters and Setters
    }
}
