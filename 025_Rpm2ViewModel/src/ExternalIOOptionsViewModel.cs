/*
 * Binds the settings screen for three external output lines to an ExternalIOOptionsModel, which
 * holds every stored value; most getters reload from that model and keep the result in a field.
 * Each line has a 16-character control pattern of '_' and '-' and a 16-entry check-box list, kept
 * in step through the LOW/HIGH active level: under LOW '_' marks a checked step, under HIGH '-'
 * does. Setting an output or mode recomputes the enable flags, writes preset patterns and notifies
 * dependent properties. Constructors fetch the model, fill the check-box and option lists, rebuild
 * the patterns, then reassign the outputs to derive the initial flags.
 */
using System;
using System.Xml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public partial class ExternalIOOptionsViewModel : ErrorModelBase
    {     
        /// <summary>
        /// Set true by both constructors while they initialise and false once they finish. Setters
        /// read it to choose NotifyOfPropertyChange during construction and RaisePropertyChanged
        /// afterwards.
        /// </summary>
        public bool _validationflag;
        /// <summary>
        /// While false, the OutputControlLine getters re-derive the check boxes from the stored
        /// pattern on every read; while true they return the pattern and leave the boxes alone.
        /// Both constructors set it to false before any pattern is read.
        /// </summary>
        public bool IsCustomCheck = false;
        private string _output;
        // Item sources for the OutputList/OutputList2/OutputList3 combo boxes
        ObservableCollection<string> _outputList;        


        ObservableCollection<string> _outputList2; 


        private string _mode;


        private List<string> _modeList;


        private string _controlunit;


        private List<string> _controlunitList;


        private string _activeFirst;


        private List<string> _activeList;


        private bool _repeat;


        private bool _isOutputEnabled;


        private bool _isCustompatternEnabled;


        private List<bool> _publicAddress;


        private string _outputControlLine1;


        private string _outputtwo;


        private string _modetwo;


        private string _activetwo;


        private string _controlunittwo;


        private bool _repeattwo;


        private bool _isOutputtwoEnabled;


        private bool _isCustompatterntwoEnabled;


        private List<bool> _publicAddresstwo;


        private string _outputControlLine2;


        /// <summary>
        /// Backs Outputseventoone only. It starts as DISABLED and is never loaded from or written
        /// to the model.
        /// </summary>
        private string _outputtwoseventwoone;


        private List<string> _outputtwoseventoone;


        //Added this Dict for the ExtOutputList ComboBoxes
        private Dictionary<byte, string> _keyCodeComboKey;
        //Added this var for the dictionary ExtOutputList
        private Dictionary<byte, string> _extOutputList;

        private string _extOutput;

        private string _extOutput2;

        private bool _isExternalMute1;

        private bool _isExternalMute2;


        private bool _isModeEnabled1;

        private bool _isModeEnabled2;

        private string _outputthree;

        private string _modethree;

        private string _activethree;

        private string _controlunitthree;

        private string _extOutput3;

        private bool _repeatthree;

        private bool _isModeEnabled3;

        /// <summary>
        /// Overwritten by every IsOutputThreeEnabled read, which recomputes it from the radio type
        /// and _outputthree, so a value assigned through the setter lasts only until the next read.
        /// </summary>
        private bool _isOutputthreeEnabled;

        private bool _isOutputthreeComboBoxEnabled;

        private bool _isExternalMute3;

        ObservableCollection<string> _outputList3;

        private bool _isCustompatternthreeEnabled;


        private List<bool> _publicAddressthree;


        private string _outputControlLine3;

        //For Combobox auto row spacing
        ObservableDictionary<string, string> _outputListItems;
        ObservableDictionary<string, string> _outputListItems3OP;
        #region Consturctor

        /// <summary>
        /// This method initialises default values of the External IO fields.
        /// </summary>
        /// 
        private void InitDefaultValues()
        {
            // Outputseventoone starts at DISABLED; nothing in the initialisation loads it from the
            // model.
            _outputtwoseventwoone = OptionsStringResources.DISABLED;

            // Assigning an empty list runs the PublicAddress setter, whose loop then runs zero
            // times and writes the model's OutputControlLine1 back unchanged; that stored line
            // therefore has to be non-null already. The 16 false entries are added through the
            // getter, which changes the list without touching the pattern string.
            PublicAddress = new List<bool>();
            uint i = 16;
            do
            {
                PublicAddress.Add(false);
                --i;
            }
            while (i > 0);

            PublicAddresstwo = new List<bool>();
            uint i2 = 16;
            do
            {
                PublicAddresstwo.Add(false);
                --i2;
            }
            while (i2 > 0);

            PublicAddressthree = new List<bool>();
            uint i3 = 16;
            do
            {
                PublicAddressthree.Add(false);
                --i3;
            } while (i3 > 0);


            //Populate the ComboBox data sources to be used later in this file
            FillComboBoxesData();
            
            //Copying the dictionary to the KeyCode dictionary in the model.
            CurrentExternalIOOptionsModel.KeyCodeComboKey = KeyCodeComboKey;

        }

        /// <summary>
        /// External IO Options Constructor
        /// </summary>
        /// <param name="options"></param>
        /// <param name="option"></param>
        public ExternalIOOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
                // Order matters here. InitDefaultValues must create the 16-entry check-box lists
                // before any Customcheck call indexes them, and SetOptionList must create
                // OutputList2 before the Output setter calls Contains on it.
                try
                {
                    // Takes the ExternalIOOptions entry from the passed personality; every
                    // property below reads and writes this instance.
                    _currentExternalIOOptionsModel = options.GetOption<ExternalIOOptionsModel>(ViewModelEnum.ExternalIOOptions);
                    // Keeps setters on NotifyOfPropertyChange until the flag is cleared once
                    // initialisation finishes.
                    _validationflag = true;
                    IsCustomCheck = false;
                    InitDefaultValues();
                    // Fills the three output combo lists before the Output setter below uses
                    // OutputList2.
                    SetOptionList(true);
                    // Each Customcheck call reads its pattern, which refreshes the boxes from it,
                    // then rebuilds the pattern from those boxes and stores it back. Afterwards
                    // the stored patterns and the boxes agree before the outputs are evaluated.
                    Customcheck();
                    Customcheck2();
                    Customcheck3();
                    //to have initial values
                    Output = Output;
                    // Together with the Output assignment above, reading each output from the
                    // model and assigning it back runs the setter once, which derives the enable,
                    // mode and custom-pattern flags from the stored choices. Output runs first, so
                    // OutputTwo and OutputThree see any change it makes to OutputList2.
                    OutputTwo = OutputTwo;
                    OutputThree = OutputThree;
                    NotifyOfPropertyChange(() => OutputThree);
                    NotifyOfPropertyChange(() => OutputList3);
                    // When the active radio has the third output combo, the auxiliary-input list
                    // is announced. Otherwise the key code map is filled again if it is missing
                    // and ExtOutputList is announced instead.
                    if (IsOutputThreeComboBoxEnabled)
                    {
                        NotifyOfPropertyChange(() => AuxiliaryInputThreeList);
                    }
                    else
                    {
                        if(_keyCodeComboKey == null)
                        {
                            FillComboBoxesData();
                        }
                        
                        NotifyOfPropertyChange(() => ExtOutputList);
                    }
                    // These three are computed from the active radio and its VR options rather
                    // than stored, so they are announced after the outputs are in place.
                    NotifyOfPropertyChange(() => IsOutputThreeComboBoxEnabled);
                    NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
                    NotifyOfPropertyChange(() => IsOutputThreeToolTipVisible);
                    _validationflag = false;
                }
                catch (Exception ex)
                {
                    // Logs the failure and rethrows with the original stack trace, so a failed
                    // construction still reaches the caller.
                    Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                    "ExternalIOOptionsViewModel()", ex.Message, ex.StackTrace);
                    throw;
                }
        }


        /// <summary>
        /// Creates its own option model through CurrentPersonalityModel.CreateOption, clears that
        /// model's CurrentPersonalityModel and makes it the current element. It runs the same
        /// initialisation as the other constructor but does not reassign the outputs, so the enable
        /// flags keep their defaults until an output is set.
        /// </summary>
        public ExternalIOOptionsViewModel()
        {
            try
            {
                _currentExternalIOOptionsModel =
                   CurrentPersonalityModel.CreateOption<ExternalIOOptionsModel>(ViewModelEnum.ExternalIOOptions);
                _currentExternalIOOptionsModel.CurrentPersonalityModel = null;

                CurrentElement = _currentExternalIOOptionsModel;
                _validationflag = true;
                IsCustomCheck = false;
                InitDefaultValues();
                SetOptionList(true);
                Customcheck();
                Customcheck2();
                Customcheck3();
                _validationflag = false;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                "ExternalIOOptionsViewModel()", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Write your dispose logic for managed resources
        /// </summary>
        /// <param name="isNativeCleanUpToBeDone"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool isNativeCleanUpToBeDone)
        {
            // The managed section is empty. base.Dispose(true) sits in finally, so the base
            // cleanup runs even if code in the try block throws.
            if (isNativeCleanUpToBeDone)
            {
                try
                {
                    //Managed Resources must be disposed here.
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


        #region Properties
        // External Output 1 - BindToCombo
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> OutputList
        {
            get
            {

                return _outputList;
            }
            set
            {
                _outputList = value;
                NotifyOfPropertyChange(() => OutputList);
            }
        }

        /// <summary>
        /// Item source for output 2. The Output setter may add EXT_TX_INDICATOR to this collection
        /// in place, and ObservableCollection's change events carry that to a bound combo.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> OutputList2
        {
            get
            {
                return _outputList2;
            }
            set
            {
                _outputList2 = value;
                NotifyOfPropertyChange(() => OutputList2);
            }
        }

        // External Output 3 - BindToCombo
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> OutputList3
        {
            get
            {
                return _outputList3;
            }
            set
            {
                _outputList3 = value;
                NotifyOfPropertyChange(() => OutputList3);
            }
        }




        //Get function for the ExtOutput ComboBoxes
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public Dictionary<byte, string> ExtOutputList
        {
            get
            {
                // Returns the key code map itself, not a copy, and records the same reference in
                // _extOutputList. With FillComboBoxesData leaving the map null, this returns null.
                Dictionary<byte, string> KeyCodeViewModelTemp = _keyCodeComboKey;
                _extOutputList = KeyCodeViewModelTemp;
                return KeyCodeViewModelTemp;
            }
        }

        //START ----> External Output 1 Config
        public string Output
        {
            get
            {
                // Reads the stored output and, as a side effect, recomputes
                // IsCustompatternEnabled, whose setter raises its own notifications. Custom
                // pattern editing is on only for an enabled output whose cached mode is CUSTOM
                // while EVRS capability is off; a DISABLED output leaves the flag as it was.
                _output = CurrentExternalIOOptionsModel.Output;

                if (_output != OptionsStringResources.DISABLED)
                {                     
                    if (_mode == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled && IsOutputEnabled)
                    {
                        IsCustompatternEnabled = true;
                    }
                    else
                    {
                        IsCustompatternEnabled = false;
                    }
                }

                return _output;
            }
            set
            {
                // The model is written only when the value differs. The branches below set the
                // line's flags: DISABLED turns off output and mode, EXTERNALMUTE turns off both
                // but sets IsExternalMute1, the two encryption functions do the same, and any
                // other function enables the output.
                _output = value;
                if (CurrentExternalIOOptionsModel.Output != value)
                    CurrentExternalIOOptionsModel.Output = _output;

                if (_output == OptionsStringResources.DISABLED)
                {
                    IsOutputEnabled = false;
                    IsModeEnabled1 = false;
                }
                else
                {
                    // The Contains check keeps OutputList2 free of a second EXT_TX_INDICATOR
                    // entry. It needs OutputList2 to exist, which SetOptionList provides in both
                    // constructors.
                    if (_output == OptionsStringResources.EXTERNALMUTE)
                    {
                        IsOutputEnabled = false;
                        IsExternalMute1 = true;
                        IsModeEnabled1 = false;
                        if (!_outputList2.Contains(OptionsStringResources.EXT_TX_INDICATOR))
                        {
                            _outputList2.Add(OptionsStringResources.EXT_TX_INDICATOR);
                        }                    
                    }
                    else if ((_output == OptionsStringResources.ENCRYPTION_ENABLED) || (_output == OptionsStringResources.ENCRYPTION_RECEIVED))
                    {
                        IsOutputEnabled = false;
                        IsExternalMute1 = true;
                        IsModeEnabled1 = false;//For XG100M
                    }
                    else
                    {
                        // A normal function enables the output. The mode flag is set through its
                        // field, which skips the setter's notifications; it is announced with the
                        // other flags at the end. The test reads the cached _mode, so a null cache
                        // also counts as an active mode.
                        IsOutputEnabled = true;

                        if (_mode != OptionsStringResources.DISABLED && _mode != OptionsStringResources.EXTERNALMUTE 
                            && _mode != OptionsStringResources.ENCRYPTION_ENABLED && _mode != OptionsStringResources.ENCRYPTION_RECEIVED)
                        {
                            _isModeEnabled1 = true;
                        }
                    }
                    // Recomputed here without the IsOutputEnabled test. The check after this block
                    // clears it whenever the output is off, for example after EXTERNALMUTE.
                    if (_mode == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                    {
                        IsCustompatternEnabled = true;
                    }
                    else
                    {
                        IsCustompatternEnabled = false;
                    }

                    NotifyOfPropertyChange(() => IsCustompatternEnabled);
                }

                if(!IsOutputEnabled)
                {
                    IsCustompatternEnabled = false;
                }

                NotifyOfPropertyChange(() => IsCustompatternEnabled);
                NotifyOfPropertyChange(() => OutputList2);
                NotifyOfPropertyChange(() => IsOutputEnabled);
                NotifyOfPropertyChange(() => IsExternalMute1);
                NotifyOfPropertyChange(() => IsModeEnabled1);
                NotifyOfPropertyChange(() => Mode);
                NotifyOfPropertyChange(() => IsActivefirstEnabled);

                // All three outputs are announced, so bindings read each getter again and each one
                // re-derives its line's custom-pattern flag. NotifyOfPropertyChange is used during
                // construction and RaisePropertyChanged afterwards.
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => Output);
                    NotifyOfPropertyChange(() => OutputTwo);
                    NotifyOfPropertyChange(() => OutputThree);
                }
                else
                {
                    RaisePropertyChanged(() => Output);
                    RaisePropertyChanged(() => OutputTwo);
                    RaisePropertyChanged(() => OutputThree);
                }
            }
        }
        public string ExtOutput
        {
            get
            {
                _extOutput = CurrentExternalIOOptionsModel.ExtOutput;
                return _extOutput;
            }
            set
            {
                _extOutput = value;
                CurrentExternalIOOptionsModel.ExtOutput = value;
                // ValidateExtOutput announces all three ExtOutput values, not only this one.
                ValidateExtOutput();
            }
        }
        public string ExtOutput2
        {
            get
            {
                _extOutput2 = CurrentExternalIOOptionsModel.ExtOutput2;
                return _extOutput2;
            }
            set
            {
                //Line added between the two lines below in order to fix the entire XLMExtended group to be reset correctly when XLM is the current radio
                // and the user return to the ExternalIOOptions screen
                if (this.CurrentPersonalityModel != null && CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && String.IsNullOrEmpty(value))
                    value = OptionsStringResources.NO_FUNCTION;

                // By this point an empty value on an XLMobile radio has already become
                // NO_FUNCTION. On other radios, or when no personality is loaded, empty strings
                // are stored as given, which is what ResetComboBoxesToDefault assigns for those
                // radios.
                _extOutput2 = value;
                CurrentExternalIOOptionsModel.ExtOutput2 = value;
                ValidateExtOutput();
            }
        }
        public string ExtOutput3
        {
            get
            {
                _extOutput3 = CurrentExternalIOOptionsModel.ExtOutput3;
                return _extOutput3;
            }
            set
            {
                _extOutput3 = value;
                CurrentExternalIOOptionsModel.ExtOutput3 = value;

                // Unlike the first two ExtOutput setters, only ExtOutput3 itself is announced.
                if (_validationflag)
                    NotifyOfPropertyChange(() => ExtOutput3);
                else
                    RaisePropertyChanged(() => ExtOutput3);
            }
        }
        public string OutputTwo
        {//START ----> External Output 2 Config
            get
            {
                // Same side effect as the Output getter, but here DISABLED, EXT_TX_INDICATOR,
                // EXTERNALMUTE and both encryption functions all leave IsCustompatterntwoEnabled
                // as it was.
                _outputtwo = CurrentExternalIOOptionsModel.OutputTwo;

                if (!(_outputtwo == OptionsStringResources.DISABLED || _outputtwo == OptionsStringResources.EXT_TX_INDICATOR || 
                    _outputtwo == OptionsStringResources.EXTERNALMUTE || _outputtwo == OptionsStringResources.ENCRYPTION_ENABLED || _outputtwo == OptionsStringResources.ENCRYPTION_RECEIVED)) // Added the condition for External Tx Indicator
                {                   
                    if (_modetwo == OptionsStringResources.CUSTOM && IsOutputTwoEnabled && !IsEVRSCapableEnabled)
                    {
                        IsCustompatterntwoEnabled = true;
                    }
                    else
                    {
                        IsCustompatterntwoEnabled = false;
                    }
                }

                return _outputtwo;
            }
            set
            {
                // check is always true, so the later comparison IsOutputTwoEnabled == check only
                // tests whether output 2 is enabled.
                bool check = true;
                _outputtwo = value;
                if (CurrentExternalIOOptionsModel.OutputTwo != value)
                    CurrentExternalIOOptionsModel.OutputTwo = _outputtwo;

                if ((_outputtwo == OptionsStringResources.DISABLED || _outputtwo == OptionsStringResources.EXT_TX_INDICATOR)) // Added the condition for External Tx Indicator
                {
                    IsOutputTwoEnabled = false;
                    IsModeEnabled2 = false;
                }
                else
                {
                    if ((_outputtwo == OptionsStringResources.EXTERNALMUTE) || (_outputtwo == OptionsStringResources.ENCRYPTION_ENABLED) 
                        || (_outputtwo == OptionsStringResources.ENCRYPTION_RECEIVED))
                    {
                        IsOutputTwoEnabled = false;
                        IsExternalMute2 = false;
                        IsModeEnabled2 = false;
                    }
                    else
                    {
                        IsOutputTwoEnabled = true;
                        if (_modetwo != OptionsStringResources.DISABLED && _modetwo != OptionsStringResources.EXTERNALMUTE 
                            && _mode != OptionsStringResources.ENCRYPTION_ENABLED && _mode != OptionsStringResources.ENCRYPTION_RECEIVED)
                        {
                            _isModeEnabled2 = true;
                        }
                        if (_modetwo == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                        {
                            IsCustompatterntwoEnabled = true;
                        }
                        else
                        {
                            IsCustompatterntwoEnabled = false;
                        }

                        NotifyOfPropertyChange(() => IsCustompatterntwoEnabled);
                    }
                }                
                //Below if condition will turn on if output is enabled for 2,2A and 2A
                if (IsSupportedRadioType && _modetwo == OptionsStringResources.DISABLED && _outputtwo == OptionsStringResources.DISABLED && IsOutputTwoEnabled == check)
                {
                    IsOutputTwoEnabled = false;
                }
                if (!IsOutputTwoEnabled)
                {
                    IsCustompatterntwoEnabled = false;
                }

                NotifyOfPropertyChange(() => IsCustompatterntwoEnabled);
                NotifyOfPropertyChange(() => OutputList2);
                NotifyOfPropertyChange(() => IsExternalMute2);
                NotifyOfPropertyChange(() => IsOutputTwoEnabled);
                NotifyOfPropertyChange(() => IsModeEnabled2);
                NotifyOfPropertyChange(() => IsActivetwoEnabled);


                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => Output);
                    NotifyOfPropertyChange(() => OutputTwo);
                    NotifyOfPropertyChange(() => OutputThree);
                }
                else
                {
                    RaisePropertyChanged(() => Output);
                    RaisePropertyChanged(() => OutputTwo);  
                    RaisePropertyChanged(() => OutputThree);
                }
                // ModeTwo is announced last, so its getter reads the stored mode again under the
                // enable state just computed.
                NotifyOfPropertyChange(() => ModeTwo);
            }
        }//END <---- External Output 2 Config

        public string OutputThree
        {
            get
            {
                _outputthree = CurrentExternalIOOptionsModel.OutputThree;

                if (_outputthree != OptionsStringResources.DISABLED && _outputthree != OptionsStringResources.EXT_TX_INDICATOR 
                 && _outputthree != OptionsStringResources.EXTERNALMUTE && _outputthree != OptionsStringResources.ENCRYPTION_ENABLED
                 && _outputthree != OptionsStringResources.ENCRYPTION_RECEIVED)
                {                    
                    if (_modethree == OptionsStringResources.CUSTOM && IsOutputThreeEnabled && !IsEVRSCapableEnabled)
                    {
                        IsCustompatternthreeEnabled = true;
                    }
                    else
                    {
                        IsCustompatternthreeEnabled = false;
                    }
                }

                return _outputthree;
            }
            set
            {
                bool check = true;
                _outputthree = value;
                if (CurrentExternalIOOptionsModel.OutputThree != value)
                    CurrentExternalIOOptionsModel.OutputThree = _outputthree;

                if ((_outputthree == OptionsStringResources.DISABLED || _outputthree == OptionsStringResources.EXT_TX_INDICATOR))
                {
                    IsOutputThreeEnabled = false;
                    IsModeEnabled3 = false;
                }
                else
                {
                    if ((_outputthree == OptionsStringResources.EXTERNALMUTE) || (_outputthree == OptionsStringResources.ENCRYPTION_ENABLED) 
                        || (_outputthree == OptionsStringResources.ENCRYPTION_RECEIVED))
                    {
                        IsOutputThreeEnabled = false;
                        IsExternalMute3 = false;
                        IsModeEnabled3 = false;
                    }
                    else
                    {
                        IsOutputThreeEnabled = true;
                        if (_modethree != OptionsStringResources.DISABLED && _modethree != OptionsStringResources.EXTERNALMUTE 
                            && _modetwo != OptionsStringResources.DISABLED && _modetwo != OptionsStringResources.EXTERNALMUTE 
                            && _mode != OptionsStringResources.ENCRYPTION_ENABLED && _mode != OptionsStringResources.ENCRYPTION_RECEIVED)
                        {
                            _isModeEnabled3 = true;
                        }
                        if (_modethree == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                        {
                            IsCustompatternthreeEnabled = true;
                        }
                        else
                        {
                            IsCustompatternthreeEnabled = false;
                        }

                        NotifyOfPropertyChange(() => IsCustompatternthreeEnabled);

                        if (IsOutputThreeComboBoxEnabled && (_modethree != OptionsStringResources.DISABLED))
                        {
                            _isModeEnabled3 = true;
                        }
                        else
                        {
                            _isModeEnabled3 = false;
                        }
                    }
                }
                //Below if condition will turn on if output is enabled for 2,2A and 2A
                if (IsSupportedRadioType && IsOutputThreeComboBoxEnabled && _modethree == OptionsStringResources.DISABLED && _outputthree == OptionsStringResources.DISABLED && IsOutputThreeEnabled == check)
                {
                    IsOutputThreeEnabled = false;
                }
                // Without the third combo, output 3 stays disabled whatever function is chosen.
                // The IsOutputThreeEnabled getter applies the same rule on every read.
                if (!IsOutputThreeComboBoxEnabled)
                {
                    IsOutputThreeEnabled = false;
                }
                if (!IsOutputThreeEnabled)
                {
                    IsCustompatternthreeEnabled = false;
                }

                NotifyOfPropertyChange(() => IsCustompatternthreeEnabled);
                NotifyOfPropertyChange(() => OutputList3);
                NotifyOfPropertyChange(() => IsExternalMute3);
                NotifyOfPropertyChange(() => IsOutputThreeEnabled);
                NotifyOfPropertyChange(() => IsModeEnabled3);
                NotifyOfPropertyChange(() => IsActivethreeEnabled);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);

                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => Output);
                    NotifyOfPropertyChange(() => OutputTwo);
                    NotifyOfPropertyChange(() => OutputThree);
                }
                else
                {
                    RaisePropertyChanged(() => Output);
                    RaisePropertyChanged(() => OutputTwo);
                    RaisePropertyChanged(() => OutputThree);
                }
                NotifyOfPropertyChange(() => ModeThree);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public List<string> OutputseventooneList
        {
            get
            {
                // Builds a new six-entry list on every read, so each read returns a separate
                // instance.
                List<string> _outputlist = new List<string>();
                _outputlist.Add(OptionsStringResources.DISABLED);
                _outputlist.Add(OptionsStringResources.ICALL_ALARM1);
                _outputlist.Add(OptionsStringResources.ICALL_ALARM2);
                _outputlist.Add(OptionsStringResources.AUXILIARY_1);
                _outputlist.Add(OptionsStringResources.AUXILIARY_2);
                _outputlist.Add(OptionsStringResources.EXTERNALMUTE);
                return _outputlist;
            }
        }

        public string Outputseventoone
        {
            get { return _outputtwoseventwoone; }
            set
            {
                // Only the field changes; the model is not written.
                _outputtwoseventwoone = value;

                if (_validationflag)
                    NotifyOfPropertyChange(() => Outputseventoone);
                else
                    RaisePropertyChanged(() => Outputseventoone);

            }
        }
        //END <---- External Output 2 Config

        //START ----> External Output 1 Config - Mode
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public List<string> ModeList
        {
            get
            {
                // Five choices in this order, built as a new list on every read.
                List<string> _modelist = new List<string>();
                    _modelist.Add(OptionsStringResources.DISABLED);
                _modelist.Add(OptionsStringResources.CUSTOM);
                _modelist.Add(OptionsStringResources.THE_8SEC_PULSE);
                _modelist.Add(OptionsStringResources.THE_1SEC_PULSE);
                _modelist.Add(OptionsStringResources.THE_3SEC_PULSE);
                return _modelist;
            }
        }

        public string Mode
        {
            get
            {
                // Reloads the mode from the model. Only while output 1 is enabled, it also
                // recomputes IsCustompatternEnabled as a side effect.
                _mode = CurrentExternalIOOptionsModel.Mode;

                if (IsOutputEnabled)
                {
                    if (_mode == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                    {
                        IsCustompatternEnabled = true;
                    }
                    else
                    {
                        IsCustompatternEnabled = false;
                    }
                }

                return _mode;
            }
            set
            {
                // Writes the model only on a change, then derives the mode flag. It is enabled
                // only for an enabled output whose mode is none of DISABLED, EXTERNALMUTE or the
                // two encryption functions.
                _mode = value;
                if (CurrentExternalIOOptionsModel.Mode != value)
                {
                    CurrentExternalIOOptionsModel.Mode = _mode;

                }

                if ((IsOutputEnabled && _mode != OptionsStringResources.DISABLED && _mode != OptionsStringResources.EXTERNALMUTE 
                    && _mode != OptionsStringResources.ENCRYPTION_ENABLED && _mode != OptionsStringResources.ENCRYPTION_RECEIVED))
                {
                    _isModeEnabled1 = true;
                }
                else
                {
                    _isModeEnabled1 = false;
                }

                // Custom pattern editing needs an enabled output, CUSTOM mode and EVRS capability
                // turned off.
                if (IsOutputEnabled && value == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                {
                    IsCustompatternEnabled = true;
                }
                else
                {
                    IsCustompatternEnabled = false;
                }

                NotifyOfPropertyChange(() => IsCustompatternEnabled);
                // Each preset writes a fixed pattern straight to the model and sets the boxes
                // itself, bypassing the OutputControlLine1 setter. Under LOW '_' marks an active
                // step and under HIGH '-', so both strings of a preset check the same boxes. The
                // 8-second pulse checks all 16 steps, the 1-second pulse steps 0 and 1, the
                // 3-second pulse steps 0, 2 and 4, and CUSTOM clears them all.
                if (_mode == OptionsStringResources.THE_8SEC_PULSE)
                {
                    if (_activeFirst == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "________________";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "----------------";
                    }
                    int i = 0;
                    do
                    {
                        _publicAddress[i] = true;
                        i++;
                    }
                    while (i < 16);

                    NotifyOfPropertyChange(() => PublicAddress);
                    NotifyOfPropertyChange(() => OutputControlLine1);
                }
                else if ((_mode == OptionsStringResources.THE_1SEC_PULSE && _activeFirst == OptionsStringResources.LOW) || _mode == OptionsStringResources.THE_1SEC_PULSE && _activeFirst != OptionsStringResources.LOW)
                {
                    // Both halves of the branch condition differ only in the active level, so the
                    // branch runs for every 1-second pulse; the 3-second and CUSTOM branches work
                    // the same way. Under LOW the pattern is "__--------------", under HIGH its
                    // inverse "--______________".
                    if (_activeFirst == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "__--------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "--______________";
                    }
                    _publicAddress[0] = true;
                    _publicAddress[1] = true;
                    int i2 = 2;
                    do
                    {
                        _publicAddress[i2] = false;
                        i2++;
                    }
                    while (i2 < 16);

                    NotifyOfPropertyChange(() => PublicAddress);
                    NotifyOfPropertyChange(() => OutputControlLine1);
                }
                else if ((_mode == OptionsStringResources.THE_3SEC_PULSE && _activeFirst == OptionsStringResources.LOW) || _mode == OptionsStringResources.THE_3SEC_PULSE && _activeFirst != OptionsStringResources.LOW)
                {
                    if (_activeFirst == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "_-_-_-----------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "-_-_-___________";
                    }
                    // Starting at 1 clears steps 1 to 15; steps 0, 2 and 4 are then set. Under LOW
                    // this matches "_-_-_-----------", where characters 0, 2 and 4 are '_'.
                    int i3 = 1;
                    do
                    {
                        _publicAddress[i3] = false;
                        i3++;
                    } while (i3 < 16);
                    _publicAddress[0] = true;
                    _publicAddress[2] = true;
                    _publicAddress[4] = true;

                    NotifyOfPropertyChange(() => PublicAddress);
                    NotifyOfPropertyChange(() => OutputControlLine1);
                }
                else if ((_mode == OptionsStringResources.CUSTOM && _activeFirst == OptionsStringResources.LOW) || _mode == OptionsStringResources.CUSTOM && _activeFirst != OptionsStringResources.LOW)
                {
                    // CUSTOM starts from a pattern in which every step is inactive, all '-' under
                    // LOW and all '_' under HIGH, and every box is cleared until boxes are checked
                    // again.
                    if (_activeFirst == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "----------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "________________";
                    }
                    int i4 = 0;
                    do
                    {
                        _publicAddress[i4] = false;
                        i4++;
                    }
                    while (i4 < 16);

                    NotifyOfPropertyChange(() => PublicAddress);
                    NotifyOfPropertyChange(() => OutputControlLine1);
                }
                else if (_mode == OptionsStringResources.DISABLED && _output != OptionsStringResources.DISABLED && _output != OptionsStringResources.EXTERNALMUTE && _output != OptionsStringResources.ENCRYPTION_ENABLED && _output != OptionsStringResources.ENCRYPTION_RECEIVED)
                {
                    // A DISABLED mode on an output that is still a pattern function clears the
                    // pattern the same way CUSTOM does. For DISABLED, mute or encryption outputs
                    // the stored pattern is left as it is.
                    if (_activeFirst == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "----------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine1 = "________________";
                    }
                    int i5 = 0;
                    do
                    {
                        _publicAddress[i5] = false;
                        i5++;
                    }
                    while (i5 < 16);

                    NotifyOfPropertyChange(() => PublicAddress);
                    NotifyOfPropertyChange(() => OutputControlLine1);
                }

                // The outputs are announced again so their getters recompute the custom-pattern
                // flags with the new mode.
                RaisePropertyChanged(() => Mode);
                NotifyOfPropertyChange(() => IsOutputEnabled);
                NotifyOfPropertyChange(() => IsModeEnabled1);
                NotifyOfPropertyChange(() => IsExternalMute1);
                NotifyOfPropertyChange(() => IsActivefirstEnabled);
                RaisePropertyChanged(() => Output);
                RaisePropertyChanged(() => OutputTwo);
                RaisePropertyChanged(() => OutputThree);

            }
        }



        public string ModeTwo
        {
            get
            {
                _modetwo = CurrentExternalIOOptionsModel.ModeTwo;

                if (IsOutputTwoEnabled)
                {
                    if (_modetwo == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                    {
                        IsCustompatterntwoEnabled = true;
                    }
                    else
                    {
                        IsCustompatterntwoEnabled = false;
                    }
                }

                return _modetwo;
            }
            set
            {
                // Works as Mode does for line 1, with ActiveTwo, line 2 and output 2's choices.
                _modetwo = value;
                if (CurrentExternalIOOptionsModel.ModeTwo != value)
                {
                    CurrentExternalIOOptionsModel.ModeTwo = _modetwo;
                }

                _isModeEnabled2 = IsOutputTwoEnabled && _modetwo != OptionsStringResources.DISABLED && _modetwo != OptionsStringResources.EXT_TX_INDICATOR
                    && _modetwo != OptionsStringResources.ENCRYPTION_ENABLED && _modetwo != OptionsStringResources.ENCRYPTION_RECEIVED;
                IsCustompatterntwoEnabled = IsOutputTwoEnabled && value == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled;
                NotifyOfPropertyChange(() => IsCustompatterntwoEnabled);

                // Each preset writes its fixed 16-step line under LOW, or the inverted line under
                // HIGH, and checks the boxes of the active steps.
                string lowLine = null;
                if (_modetwo == OptionsStringResources.THE_8SEC_PULSE)
                {
                    lowLine = "________________";
                }
                else if (_modetwo == OptionsStringResources.THE_1SEC_PULSE)
                {
                    lowLine = "__--------------";
                }
                else if (_modetwo == OptionsStringResources.THE_3SEC_PULSE)
                {
                    lowLine = "_-_-_-----------";
                }
                else if (_modetwo == OptionsStringResources.CUSTOM || (_modetwo == OptionsStringResources.DISABLED && _outputtwo != OptionsStringResources.DISABLED && _outputtwo != OptionsStringResources.EXTERNALMUTE
                    && _outputtwo != OptionsStringResources.EXT_TX_INDICATOR && _outputtwo != OptionsStringResources.ENCRYPTION_ENABLED && _outputtwo != OptionsStringResources.ENCRYPTION_RECEIVED))
                {
                    lowLine = "----------------";
                }
                // Step i is checked when the LOW string has '_' at i, so "_-_-_-----------" checks
                // steps 0, 2 and 4. Under LOW the string is stored as is; under HIGH the three
                // Replace calls swap the two characters, using '+' as a placeholder, so "__---"
                // becomes "--___". A mode that matches no branch leaves both pattern and boxes
                // untouched.
                if (lowLine != null)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        _publicAddresstwo[i] = lowLine[i] == '_';
                    }
                    CurrentExternalIOOptionsModel.OutputControlLine2 = _activetwo == OptionsStringResources.LOW ? lowLine : lowLine.Replace('_', '+').Replace('-', '_').Replace('+', '-');
                    NotifyOfPropertyChange(() => PublicAddresstwo);
                    NotifyOfPropertyChange(() => OutputControlLine2);
                }

                RaisePropertyChanged(() => ModeTwo);
                NotifyOfPropertyChange(() => IsExternalMute2);
                NotifyOfPropertyChange(() => IsOutputTwoEnabled);
                NotifyOfPropertyChange(() => IsModeEnabled2);
                NotifyOfPropertyChange(() => IsActivetwoEnabled);
                RaisePropertyChanged(() => Output);
                RaisePropertyChanged(() => OutputTwo);
                RaisePropertyChanged(() => OutputThree);
            }
        }

        public string ModeThree
        {
            get
            {
                _modethree = CurrentExternalIOOptionsModel.ModeThree;

                if (IsOutputThreeEnabled)
                {
                    if (_modethree == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                    {
                        IsCustompatternthreeEnabled = true;
                    }
                    else
                    {
                        IsCustompatternthreeEnabled = false;
                    }
                }

                return _modethree;
            }
            set
            {
                _modethree = value;
                if (CurrentExternalIOOptionsModel.ModeThree != value)
                {
                    CurrentExternalIOOptionsModel.ModeThree = _modethree;
                }

                if (IsOutputThreeEnabled && _modethree != OptionsStringResources.DISABLED && _modethree != OptionsStringResources.EXT_TX_INDICATOR 
                    && _modethree != OptionsStringResources.ENCRYPTION_ENABLED && _modethree != OptionsStringResources.ENCRYPTION_RECEIVED)//Added the condition for External Tx Indicator
                {
                    _isModeEnabled3 = true;
                }
                else
                {
                    _isModeEnabled3 = false;
                }
                if (IsOutputThreeEnabled && value == OptionsStringResources.CUSTOM && !IsEVRSCapableEnabled)
                {
                    IsCustompatternthreeEnabled = true;
                }
                else
                {
                    IsCustompatternthreeEnabled = false;
                }

                NotifyOfPropertyChange(() => IsCustompatternthreeEnabled);
                if (_modethree == OptionsStringResources.THE_8SEC_PULSE)
                {
                    if (_activethree == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "________________";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "----------------";
                    }
                    int i = 0;
                    do
                    {
                        _publicAddressthree[i] = true;
                        i++;
                    }
                    while (i < 16);
                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }
                else if ((_modethree == OptionsStringResources.THE_1SEC_PULSE && _activethree == OptionsStringResources.LOW) || _modethree == OptionsStringResources.THE_1SEC_PULSE && _activethree != OptionsStringResources.LOW)
                {
                    if (_activethree == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "__--------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "--______________";
                    }
                    _publicAddressthree[0] = true;
                    _publicAddressthree[1] = true;
                    int i2 = 2;
                    do
                    {
                        _publicAddressthree[i2] = false;
                        i2++;
                    }
                    while (i2 < 16);
                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }

                else if ((_modethree == OptionsStringResources.THE_3SEC_PULSE && _activethree == OptionsStringResources.LOW) || _modethree == OptionsStringResources.THE_3SEC_PULSE && _activethree != OptionsStringResources.LOW)
                {
                    if (_activethree == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "_-_-_-----------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "-_-_-___________";
                    }

                    int i3 = 1;
                    do
                    {
                        _publicAddressthree[i3] = false;
                        i3++;
                    } while (i3 < 16);
                    _publicAddressthree[0] = true;
                    _publicAddressthree[2] = true;
                    _publicAddressthree[4] = true;

                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }
                else if ((_modethree == OptionsStringResources.CUSTOM && _activethree == OptionsStringResources.LOW) || _modethree == OptionsStringResources.CUSTOM && _activethree != OptionsStringResources.LOW)
                {
                    if (_activethree == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "----------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "________________";
                    }
                    int i4 = 0;
                    do
                    {
                        _publicAddressthree[i4] = false;
                        i4++;
                    }
                    while (i4 < 16);

                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }
                else if (_modethree == OptionsStringResources.DISABLED && _outputthree != OptionsStringResources.DISABLED && _outputthree != OptionsStringResources.EXTERNALMUTE && _outputthree != OptionsStringResources.EXT_TX_INDICATOR && _outputthree != OptionsStringResources.ENCRYPTION_ENABLED && _outputthree != OptionsStringResources.ENCRYPTION_RECEIVED)
                {
                    if (_activethree == OptionsStringResources.LOW)
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "----------------";
                    }
                    else
                    {
                        CurrentExternalIOOptionsModel.OutputControlLine3 = "________________";
                    }
                    int i5 = 0;
                    do
                    {
                        _publicAddressthree[i5] = false;
                        i5++;
                    }
                    while (i5 < 16);

                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }

                RaisePropertyChanged(() => ModeThree);
                NotifyOfPropertyChange(() => IsExternalMute3);
                NotifyOfPropertyChange(() => IsOutputThreeEnabled);
                NotifyOfPropertyChange(() => IsModeEnabled3);
                NotifyOfPropertyChange(() => IsActivethreeEnabled);
                RaisePropertyChanged(() => Output);
                RaisePropertyChanged(() => OutputTwo);
                RaisePropertyChanged(() => OutputThree);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        #endregion


        #region OpTermInterface
        /// <summary>
        /// Points the error panel at this screen as a whole. Element and name both get the screen
        /// title, the GUID is this view model's, and the child GUID and child object are cleared.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = OptionsStringResources.EXTERNAL_IO_OPTIONS;
            _errorPanelFields.Name = OptionsStringResources.EXTERNAL_IO_OPTIONS;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        // Rebuilds output control line 1 from the custom pattern check boxes
        public virtual void Customcheck()
        {
            try
            {
                // Reading OutputControlLine1 first refreshes the boxes from the stored pattern
                // when IsCustomCheck is false. The loop then rewrites every step from the boxes,
                // using the model's ActiveFirst. For example, boxes true, true, then all false
                // give "__--------------" under LOW and "--______________" under HIGH. The pattern
                // needs at least one character per box, or the indexing fails; the failure is
                // logged and rethrown.
                char[] pattern = OutputControlLine1.ToCharArray();
                int i = 0;
                while (i < _publicAddress.Count)
                {
                    if (_publicAddress[i])
                    {
                        if (CurrentExternalIOOptionsModel.ActiveFirst == OptionsStringResources.LOW)
                        {
                            pattern[i] = '_';
                        }
                        else
                        {
                            pattern[i] = '-';
                        }
                    }
                    else if (CurrentExternalIOOptionsModel.ActiveFirst == OptionsStringResources.LOW)
                    {
                        pattern[i] = '-';
                    }
                    else
                    {
                        pattern[i] = '_';
                    }
                    i++;
                }
                // The setter stores the rebuilt pattern in the model and derives the boxes from it
                // again.
                OutputControlLine1 = new string(pattern);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddress);
                else
                    RaisePropertyChanged(() => PublicAddress);
                NotifyOfPropertyChange(() => OutputControlLine1);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                "Customcheck()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        // Rebuilds output control line 2 from the custom pattern check boxes
        public virtual void Customcheck2()
        {
            try
            {
                char[] pattern = OutputControlLine2.ToCharArray();
                int i = 0;
                while (i < _publicAddresstwo.Count)
                {
                    if (_publicAddresstwo[i])
                    {
                        if (_activetwo == OptionsStringResources.LOW)
                        {
                            pattern[i] = '_';
                        }
                        else
                        {
                            pattern[i] = '-';
                        }
                    }
                    else if (_activetwo == OptionsStringResources.LOW)
                    {
                        pattern[i] = '-';
                    }
                    else
                    {
                        pattern[i] = '_';
                    }
                    i++;
                }
                OutputControlLine2 = new string(pattern);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddresstwo);
                else
                    RaisePropertyChanged(() => PublicAddresstwo);
                NotifyOfPropertyChange(() => OutputControlLine2);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                "Customcheck2()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        // Rebuilds output control line 3 from the custom pattern check boxes
        public virtual void Customcheck3()
        {
            try
            {
                char[] pattern = OutputControlLine3.ToCharArray();
                int i = 0;
                while (i < _publicAddressthree.Count)
                {
                    if (_publicAddressthree[i])
                    {
                        if (_activethree == OptionsStringResources.LOW)
                        {
                            pattern[i] = '_';
                        }
                        else
                        {
                            pattern[i] = '-';
                        }
                    }
                    else if (_activethree == OptionsStringResources.LOW)
                    {
                        pattern[i] = '-';
                    }
                    else
                    {
                        pattern[i] = '_';
                    }
                    i++;
                }
                OutputControlLine3 = new string(pattern);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddressthree);
                else
                    RaisePropertyChanged(() => PublicAddressthree);
                NotifyOfPropertyChange(() => OutputControlLine3);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                "Customcheck3()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs when a band split definition message arrives. Every property whose value depends on
        /// the active radio or on the enable state is announced, so bindings read them again.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            NotifyOfPropertyChange(() => IsOutputEnabled);
            NotifyOfPropertyChange(() => IsOutputTwoEnabled);
            NotifyOfPropertyChange(() => IsOutputThreeEnabled);
            NotifyOfPropertyChange(() => IsModeEnabled1);
            NotifyOfPropertyChange(() => IsModeEnabled2);
            NotifyOfPropertyChange(() => IsModeEnabled3);
            NotifyOfPropertyChange(() => Output);
            NotifyOfPropertyChange(() => OutputTwo);
            NotifyOfPropertyChange(() => OutputThree);
            NotifyOfPropertyChange(() => IsOutputThreeComboBoxEnabled);
            NotifyOfPropertyChange(() => IsActivefirstEnabled);
            NotifyOfPropertyChange(() => IsActivetwoEnabled);
            NotifyOfPropertyChange(() => IsActivethreeEnabled);
            NotifyOfPropertyChange(() => IsOutputThreeToolTipVisible);
        }

        //START ----> External Output 1 Config - Control Patterns
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public List<string> ActiveList
        {
            get
            {
                // Two levels, LOW first, built as a new list on every read.
                var _activelist = new List<string>();
                _activelist.Add(OptionsStringResources.LOW);
                _activelist.Add(OptionsStringResources.HIGH);
                return _activelist;
            }
        }

        public string ActiveFirst
        {
            get
            {
                _activeFirst = CurrentExternalIOOptionsModel.ActiveFirst;

                return _activeFirst;
            }
            set
            {
                // A real change inverts the stored pattern before the new level is stored, so the
                // same boxes stay checked: "__--" under LOW becomes "--__" under HIGH, and HIGH
                // reads '-' as checked. The comparison uses the cached field, so if nothing has
                // read the level yet, the first assignment of a non-null value also inverts.
                if (_activeFirst != value)
                    InvertOutputLine1();

                _activeFirst = value;
                CurrentExternalIOOptionsModel.ActiveFirst = value;

                if (_validationflag)
                    NotifyOfPropertyChange(() => ActiveFirst);
                else
                    RaisePropertyChanged(() => ActiveFirst);

                // OutputControlLine1 is announced so its getter re-derives the boxes under the new
                // level.
                NotifyOfPropertyChange(() => OutputControlLine1);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string OutputControlLine1
        {
            get
            {
                // Reading the pattern also rewrites the boxes. Under LOW step i is checked when
                // character i is 95 ('_'), and under HIGH when it is 45 ('-'). The loop indexes
                // PublicAddress for each character, so the pattern may not be longer than the box
                // list; an empty pattern leaves the boxes as they are.
                _outputControlLine1 = CurrentExternalIOOptionsModel.OutputControlLine1;
                int i;
                if (!IsCustomCheck)
                {
                    i = 0;
                    string s = _outputControlLine1;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);
                            // ActiveFirst is read through its getter for every character, which
                            // reloads the level from the model and updates the _activeFirst cache.
                            if (ActiveFirst == OptionsStringResources.LOW)
                            {
                                _publicAddress[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddress[i] = chara == 45;
                            }
                            i++;

                        }
                        while (i < s.Length);
                    }
                }

                NotifyOfPropertyChange(() => PublicAddress);
                return _outputControlLine1;
            }
            set
            {
                // Null or empty values are ignored. Otherwise the model gets the new pattern and
                // the boxes are derived from it as in the getter.
                if (!string.IsNullOrEmpty(value))
                {
                    _outputControlLine1 = value;
                    CurrentExternalIOOptionsModel.OutputControlLine1 = value;
                    int i = 0;
                    string s = _outputControlLine1;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);
                            if (ActiveFirst == OptionsStringResources.LOW)
                            {
                                _publicAddress[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddress[i] = chara == 45;
                            }
                            i++;
                        }
                        while (i < s.Length);
                    }
                    NotifyOfPropertyChange(() => OutputControlLine1);
                    NotifyOfPropertyChange(() => PublicAddress);
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string OutputControlLine2
        {
            get
            {
                _outputControlLine2 = CurrentExternalIOOptionsModel.OutputControlLine2;
                int i;
                if (!IsCustomCheck)
                {
                    i = 0;
                    string s = _outputControlLine2;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);
                            if (ActiveTwo == OptionsStringResources.LOW)
                            {
                                _publicAddresstwo[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddresstwo[i] = chara == 45;
                            }
                            i++;
                        }
                        while (i < s.Length);
                    }
                }

                NotifyOfPropertyChange(() => PublicAddresstwo);
                return _outputControlLine2;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _outputControlLine2 = value;
                    CurrentExternalIOOptionsModel.OutputControlLine2 = value;
                    int i = 0;
                    string s = _outputControlLine2;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);

                            if (ActiveTwo == OptionsStringResources.LOW)
                            {
                                _publicAddresstwo[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddresstwo[i] = chara == 45;
                            }
                            i++;
                        }
                        while (i < s.Length);
                    }
                    NotifyOfPropertyChange(() => PublicAddresstwo);
                    NotifyOfPropertyChange(() => OutputControlLine2);
                }
            }

        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string OutputControlLine3
        {
            get
            {
                _outputControlLine3 = CurrentExternalIOOptionsModel.OutputControlLine3;
                int i;
                if (!IsCustomCheck)
                {
                    i = 0;
                    string s = _outputControlLine3;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);

                            if (ActiveThree == OptionsStringResources.LOW)
                            {
                                _publicAddressthree[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddressthree[i] = chara == 45;
                            }
                            i++;

                        } while (i < s.Length);
                    }
                }

                NotifyOfPropertyChange(() => PublicAddressthree);
                return _outputControlLine3;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _outputControlLine3 = value;
                    CurrentExternalIOOptionsModel.OutputControlLine3 = value;
                    int i = 0;
                    string s = _outputControlLine3;
                    if (i < s.Length)
                    {
                        do
                        {
                            sbyte chara = (sbyte)(s[i]);

                            if (ActiveThree == OptionsStringResources.LOW)
                            {
                                _publicAddressthree[i] = chara == 95;
                            }
                            else
                            {
                                _publicAddressthree[i] = chara == 45;
                            }
                            i++;
                        }
                        while (i < s.Length);
                    }
                    NotifyOfPropertyChange(() => PublicAddressthree);
                    NotifyOfPropertyChange(() => OutputControlLine3);
                }
            }

        }

        public string ActiveTwo
        {
            get
            {
                _activetwo = CurrentExternalIOOptionsModel.ActiveTwo;

                return _activetwo;
            }
            set
            {
                if (_activetwo != value)
                    InvertOutputLine2();

                _activetwo = value;
                CurrentExternalIOOptionsModel.ActiveTwo = value;

                if (_validationflag)
                    NotifyOfPropertyChange(() => ActiveTwo);
                else
                    RaisePropertyChanged(() => ActiveTwo);

                NotifyOfPropertyChange(() => OutputControlLine2);

            }
        }

        public string ActiveThree
        {
            get
            {
                _activethree = CurrentExternalIOOptionsModel.ActiveThree;

                return _activethree;
            }
            set
            {
                if (_activethree != value)
                    InvertOutputLine3();

                _activethree = value;
                CurrentExternalIOOptionsModel.ActiveThree = value;


                if (_validationflag)
                    NotifyOfPropertyChange(() => ActiveThree);
                else
                    RaisePropertyChanged(() => ActiveThree);

                NotifyOfPropertyChange(() => OutputControlLine3);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);

            }
        }
        //END <---- External Output 1 Config

        //START ----> External Output 1 Config - Control Unit

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public List<string> ControlunitList
        {
            get
            {
                // Two units, built as a new list on every read.
                var _controlunitlist = new List<string>();
                _controlunitlist.Add(OptionsStringResources.UNIT_A);
                _controlunitlist.Add(OptionsStringResources.UNIT_B);
                return _controlunitlist;
            }
        }

        public string Controlunit
        {
            get
            {
                // Held only in the field; this class neither loads it from nor writes it to the
                // model, so it starts as null.
                return _controlunit;
            }
            set
            {
                _controlunit = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => Controlunit);
                else
                    RaisePropertyChanged(() => Controlunit);
            }
        }
        //END <---- External Output 1 Config - Control Unit

        //START ----> External Output 2 Config
        public string ControlunitTwo
        {
            get
            {
                // Field only, like Controlunit.
                return _controlunittwo;
            }
            set
            {
                _controlunittwo = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => ControlunitTwo);
                else
                    RaisePropertyChanged(() => ControlunitTwo);
            }
        }
        //END <---- External Output 2 Config
        //START ----> External IP Section

        public string ControlunitThree
        {
            get
            {
                // Field only, like Controlunit.
                return _controlunitthree;
            }
            set
            {
                _controlunitthree = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => ControlunitThree);
                else
                    RaisePropertyChanged(() => ControlunitThree);
            }
        }
        public bool Repeat
        {
            get
            {
                // The stored value lives in the model; the field only caches the last read, and
                // comparing with false yields the stored bool unchanged.
                _repeat = CurrentExternalIOOptionsModel.Repeat != false;

                return _repeat;
            }
            set
            {
                _repeat = value;
                CurrentExternalIOOptionsModel.Repeat = value;

                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => Repeat);
                }
                else
                {
                    RaisePropertyChanged(() => Repeat);
                }
            }
        }


        public bool RepeatTwo
        {
            get
            {
                _repeattwo = CurrentExternalIOOptionsModel.RepeatTwo != false;

                return _repeattwo;
            }
            set
            {
                _repeattwo = value;
                CurrentExternalIOOptionsModel.RepeatTwo = value;

                if (_validationflag)
                    NotifyOfPropertyChange(() => RepeatTwo);
                else
                    RaisePropertyChanged(() => RepeatTwo);
            }
        }

        public bool RepeatThree
        {
            get
            {
                _repeatthree = CurrentExternalIOOptionsModel.RepeatThree != false;

                return _repeatthree;
            }
            set
            {
                _repeatthree = value;
                CurrentExternalIOOptionsModel.RepeatThree = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => RepeatThree);
                else
                    RaisePropertyChanged(() => RepeatThree);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }
        //END ----> External IP Section

        //START ----> External Output 1 Config - Output Mask
        public List<bool> PublicAddress
        {
            get
            {
                return _publicAddress;
            }
            set
            {
                // Replacing the list rewrites the stored pattern from it, using the cached
                // _activeFirst. A true entry sets its step to '_' under LOW and '-' under HIGH; a
                // false entry sets the opposite character. Steps beyond the list keep their old
                // characters, and a list longer than the pattern fails on the index. An empty
                // list, as in InitDefaultValues, writes the pattern back unchanged.
                _publicAddress = value;
                int i = 0;
                char[] a1 = _currentExternalIOOptionsModel.OutputControlLine1.ToCharArray();

                if (i < _publicAddress.Count)
                {
                    do
                    {

                        if (_publicAddress[i])
                        {
                            if (_activeFirst == OptionsStringResources.LOW)
                            {
                                a1[i] = '_';
                            }
                            else
                            {
                                a1[i] = '-';
                            }
                        }
                        else
                        {
                            if (_activeFirst == OptionsStringResources.LOW)
                            {
                                a1[i] = '-';
                            }
                            else
                            {
                                a1[i] = '_';
                            }
                        }

                        i++;

                    }
                    while (i < _publicAddress.Count);
                }

                CurrentExternalIOOptionsModel.OutputControlLine1 = new string(a1);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddress);
                else
                    RaisePropertyChanged(() => PublicAddress);

                NotifyOfPropertyChange(() => OutputControlLine1);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsOutputEnabled
        {
            get
            {
                return _isOutputEnabled != false;
            }
            set
            {
                // Each enable flag also announces IsEVRSCapableEnabled, so controls bound to it
                // read it again.
                _isOutputEnabled = value;

                if (_validationflag)
                    NotifyOfPropertyChange(() => IsOutputEnabled);
                else
                    RaisePropertyChanged(() => IsOutputEnabled);

                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsExternalMute1
        {
            get
            {
                return _isExternalMute1 != false;
            }
            set
            {
                _isExternalMute1 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsExternalMute1);
                else
                    RaisePropertyChanged(() => IsExternalMute1);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsExternalMute2
        {
            get
            {
                return _isExternalMute2 != false;
            }
            set
            {
                _isExternalMute2 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsExternalMute2);
                else
                    RaisePropertyChanged(() => IsExternalMute2);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsExternalMute3
        {
            get
            {
                return _isExternalMute3 != false;
            }
            set
            {
                _isExternalMute3 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsExternalMute3);
                else
                    RaisePropertyChanged(() => IsExternalMute3);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsModeEnabled1
        {
            get
            {
                return _isModeEnabled1 != false;
            }
            set
            {
                _isModeEnabled1 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsModeEnabled1);
                else
                    RaisePropertyChanged(() => IsModeEnabled1);

                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsModeEnabled2
        {
            get
            {
                return _isModeEnabled2 != false;
            }
            set
            {
                _isModeEnabled2 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsModeEnabled2);
                else
                    RaisePropertyChanged(() => IsModeEnabled2);

                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsModeEnabled3
        {
            get
            {
                return _isModeEnabled3 != false;
            }
            set
            {
                _isModeEnabled3 = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsModeEnabled3);
                else
                    RaisePropertyChanged(() => IsModeEnabled3);

                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True for exactly five radio IDs from the Radios enum. Convert.ToInt32 turns each
                // enum member into its numeric value for comparison with the active band split's
                // RadioID.
                int radioId = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                if (radioId == Convert.ToInt32(Radios.BK4035) || radioId == Convert.ToInt32(Radios.BK3340) || radioId == Convert.ToInt32(Radios.BK5151) || radioId == Convert.ToInt32(Radios.COYOTE_P25) || radioId == Convert.ToInt32(Radios.XG100M))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsOutputTwoEnabled
        {
            get
            {
                return _isOutputtwoEnabled != false;
            }
            set
            {
                _isOutputtwoEnabled = value;
                if (_validationflag)
                    NotifyOfPropertyChange(() => IsOutputTwoEnabled);
                else
                    RaisePropertyChanged(() => IsOutputTwoEnabled);

                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        //Added this Prop in order to fix the issue in where the Output3 comboBox was not initially disabled for non-XLM Radios.
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsOutputThreeEnabled
        {
            get
            {
                // Recomputed on every read. It is true only when IsOutputThreeComboBoxEnabled
                // holds and the cached output 3 is none of EXTERNALMUTE, the two encryption
                // functions, DISABLED or EXT_TX_INDICATOR; a null cache counts as enabled.
                if (IsOutputThreeComboBoxEnabled)
                {
                    if (_outputthree != OptionsStringResources.EXTERNALMUTE 
                        && _outputthree != OptionsStringResources.ENCRYPTION_ENABLED
                        && _outputthree != OptionsStringResources.ENCRYPTION_RECEIVED
                        && _outputthree != OptionsStringResources.DISABLED
                        && _outputthree != OptionsStringResources.EXT_TX_INDICATOR)
                    {
                        _isOutputthreeEnabled = true;
                    }
                    else
                    {
                        _isOutputthreeEnabled = false;
                    }
                }
                else
                {
                    _isOutputthreeEnabled = false;
                }
                return _isOutputthreeEnabled;
            }
            set
            {
                // The stored value lasts only until the getter runs again and replaces it.
                _isOutputthreeEnabled = value;
                NotifyOfPropertyChange(() => IsOutputThreeEnabled);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsOutputThreeComboBoxEnabled
        {
            get
            {
                // This property and IsOutputThreeToolTipVisible both follow
                // CommonFunctionalities.IsXLMobile for the active radio.
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsOutputThreeToolTipVisible
        {
            get
            {
                return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        public List<bool> PublicAddresstwo
        {
            get
            {
                return _publicAddresstwo;
            }
            set
            {
                _publicAddresstwo = value;
                int i = 0;
                char[] a1 = CurrentExternalIOOptionsModel.OutputControlLine2.ToCharArray();

                if (i < _publicAddresstwo.Count)
                {
                    do
                    {
                        if (_publicAddresstwo[i])
                        {
                            if (_activetwo == OptionsStringResources.LOW)
                            {
                                a1[i] = '_';
                            }
                            else
                            {
                                a1[i] = '-';
                            }
                        }
                        else
                        {
                            if (_activetwo == OptionsStringResources.LOW)
                            {
                                a1[i] = '-';
                            }
                            else
                            {
                                a1[i] = '_';
                            }
                        }

                        i++;

                    }
                    while (i < _publicAddresstwo.Count);
                }

                CurrentExternalIOOptionsModel.OutputControlLine2 = new string(a1);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddresstwo);
                else
                    RaisePropertyChanged(() => PublicAddresstwo);
                NotifyOfPropertyChange(() => OutputControlLine2);

            }
        }

        public List<bool> PublicAddressthree
        {
            get
            {
                return _publicAddressthree;
            }
            set
            {
                _publicAddressthree = value;
                int i = 0;
                char[] a1 = CurrentExternalIOOptionsModel.OutputControlLine3.ToCharArray();

                if (i < _publicAddressthree.Count)
                {
                    do
                    {
                        if (_publicAddressthree[i])
                        {
                            if (_activethree == OptionsStringResources.LOW)
                            {
                                a1[i] = '_';
                            }
                            else
                            {
                                a1[i] = '-';
                            }
                        }
                        else
                        {
                            if (_activethree == OptionsStringResources.LOW)
                            {
                                a1[i] = '-';
                            }
                            else
                            {
                                a1[i] = '_';
                            }
                        }

                        i++;

                    }
                    while (i < _publicAddressthree.Count);
                }

                CurrentExternalIOOptionsModel.OutputControlLine3 = new string(a1);
                if (_validationflag)
                    NotifyOfPropertyChange(() => PublicAddressthree);
                else
                    RaisePropertyChanged(() => PublicAddressthree);
                NotifyOfPropertyChange(() => OutputControlLine3);
            }
        }

        [CompareProperty("External Ouput Control Line 1 - Custom Patten 1-16", 3, false, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsCustompatternEnabled
        {
            get
            {
                return _isCustompatternEnabled != false;
            }
            set
            {
                _isCustompatternEnabled = value;

                NotifyOfPropertyChange(() => IsCustompatternEnabled);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        [CompareProperty("External Ouput Control Line 2 - Custom Patten 1-16", 8, false, "", "", false)]
        public bool IsCustompatterntwoEnabled
        {
            get
            {
                return _isCustompatterntwoEnabled != false;
            }
            set
            {
                _isCustompatterntwoEnabled = value;

                NotifyOfPropertyChange(() => IsCustompatterntwoEnabled);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsCustompatternthreeEnabled
        {
            get
            {
                return _isCustompatternthreeEnabled != false;
            }
            set
            {
                _isCustompatternthreeEnabled = value;

                NotifyOfPropertyChange(() => IsCustompatternthreeEnabled);
                NotifyOfPropertyChange(() => IsEVRSCapableEnabled);
            }
        }
        //END <---- External Output 1 Config - Output Mask


        /// <summary>
        /// Fills the key code map (code to label) behind ExtOutputList and the model's aux pair
        /// check (codes 72 and 18). That table is defined nowhere in the code, so the map stays
        /// null: the combo boxes are empty and the model skips the check.
        /// </summary>
        private void FillComboBoxesData()
        {
            _keyCodeComboKey = null;
        }

        //Get only function for the ComboBox KeyCodeComboKey 
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public Dictionary<byte, string> KeyCodeComboKey
        {
            get
            {
                return _keyCodeComboKey;
            }
        }


        //Resets the comboBoxes to default(No Function)
        public void ResetComboBoxesToDefault()
        {
            // With the third combo, all three ExtOutput values become NO_FUNCTION. Otherwise only
            // the first two are set to empty strings and ExtOutput3 keeps its stored value. Each
            // assignment goes through its setter, so the model is written and notifications are
            // raised.
            if (IsOutputThreeComboBoxEnabled)
            {
                ExtOutput = OptionsStringResources.NO_FUNCTION;
                ExtOutput2 = OptionsStringResources.NO_FUNCTION;
                ExtOutput3 = OptionsStringResources.NO_FUNCTION;
            }
            else
            {
                // For 3A
                ExtOutput = "";
                ExtOutput2 = "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsActivefirstEnabled
        {
            get
            {
                // The level selector is enabled for mute and encryption outputs. For other
                // functions except DISABLED and EXT_TX_INDICATOR it is enabled only when the
                // cached mode is not DISABLED. EVRS capability turns it off in both cases. For
                // example, EXTERNALMUTE with EVRS off gives true, while an alarm output with a
                // DISABLED mode gives false.
                if (_output == OptionsStringResources.EXTERNALMUTE 
                    || _output == OptionsStringResources.ENCRYPTION_ENABLED 
                    || _output == OptionsStringResources.ENCRYPTION_RECEIVED)
                {
                    return !IsEVRSCapableEnabled;
                }
                else if ((_output != OptionsStringResources.DISABLED) && (_output != OptionsStringResources.EXT_TX_INDICATOR))
                {
                    if (_mode != OptionsStringResources.DISABLED)
                    {
                        return !IsEVRSCapableEnabled;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsActivetwoEnabled
        {
            get
            {
                if (_outputtwo == OptionsStringResources.EXTERNALMUTE 
                    || _outputtwo == OptionsStringResources.ENCRYPTION_ENABLED 
                    || _outputtwo == OptionsStringResources.ENCRYPTION_RECEIVED)
                {
                    return !IsEVRSCapableEnabled;
                }
                else if ((_outputtwo != OptionsStringResources.DISABLED) && (_outputtwo != OptionsStringResources.EXT_TX_INDICATOR))
                {
                    if (_modetwo != OptionsStringResources.DISABLED)
                    {
                        return !IsEVRSCapableEnabled;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsActivethreeEnabled
        {
            get
            {
                if (_outputthree == OptionsStringResources.EXTERNALMUTE 
                    || (_outputthree == OptionsStringResources.ENCRYPTION_ENABLED) 
                    || (_outputthree == OptionsStringResources.ENCRYPTION_RECEIVED))
                {
                    return !IsEVRSCapableEnabled;
                }
                else if ((_outputthree != OptionsStringResources.DISABLED) && (_outputthree != OptionsStringResources.EXT_TX_INDICATOR))
                {
                    if (IsOutputThreeComboBoxEnabled && (_modethree != OptionsStringResources.DISABLED))
                    {
                        if (_modethree != OptionsStringResources.DISABLED)
                        {
                            return !IsEVRSCapableEnabled;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        //Supports the BindWith of AuxiliaryInputThreeList for the XLM ExtOutput3
        private ObservableCollection<string> _auxthreeList;
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<string> AuxiliaryInputThreeList
        {
            get
            {

                // Built once, on the first read, with seventeen entries starting with NO_FUNCTION.
                // Later reads return the same collection, and the setter replaces it outright.
                if (_auxthreeList == null)
                {
                    _auxthreeList = new ObservableCollection<string>();
                    _auxthreeList.Add(OptionsStringResources.NO_FUNCTION);//Added to avoid crashes in VSWR Fault screen after downloading stand alone multi-personality file.
                    _auxthreeList.Add(OptionsStringResources.ALARMENABLE1);
                    _auxthreeList.Add(OptionsStringResources.ALARMENABLE2);
                    _auxthreeList.Add(OptionsStringResources.ALARMENABLE3);
                    _auxthreeList.Add(OptionsStringResources.AUXENABLE1);
                    _auxthreeList.Add(OptionsStringResources.AUXENABLE2);
                    _auxthreeList.Add(OptionsStringResources.AUXENABLE3);
                    _auxthreeList.Add(OptionsStringResources.CMDMUTE);
                    _auxthreeList.Add(OptionsStringResources.EMERGENCY);
                    _auxthreeList.Add(OptionsStringResources.EMERGENCYCHECKIN);
                    _auxthreeList.Add(OptionsStringResources.EXTERNAION_SPEAKER);
                    _auxthreeList.Add(OptionsStringResources.HOOKSWITCH);
                    _auxthreeList.Add(OptionsStringResources.INVHOOKSWITCH);
                    _auxthreeList.Add(OptionsStringResources.NORMALTXINH);
                    _auxthreeList.Add(OptionsStringResources.PUBLICADDRESS);
                    _auxthreeList.Add(OptionsStringResources.PRIVATE);
                    _auxthreeList.Add(OptionsStringResources.PTT);
                }
                return _auxthreeList;
            }
            set
            {
                _auxthreeList = value;
                NotifyOfPropertyChange(() => AuxiliaryInputThreeList);
            }
        }//Needs to be changed if new ENUM is added for xlm extended auxilary input.

        /// <summary>
        /// Set only by the constructors; CurrentExternalIOOptionsModel exposes it without a setter.
        /// </summary>
        private ExternalIOOptionsModel _currentExternalIOOptionsModel;

        public ExternalIOOptionsModel CurrentExternalIOOptionsModel
        {
            get
            {
                return _currentExternalIOOptionsModel;
            }
        }

        [CompareProperty("Auxilary input 1", 11, false, "", "", false)]
        public string XLMAuxiliaryInput1
        {
            get
            {
                // Uses _extOutput as its cache, the same field ExtOutput uses. Both getters reload
                // from the model, so the field holds whichever value was read or set last.
                _extOutput = CurrentExternalIOOptionsModel.XLMAuxiliaryInput1;
                return _extOutput;
            }
            set
            {
                _extOutput = value;
                CurrentExternalIOOptionsModel.XLMAuxiliaryInput1 = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XLMAuxiliaryInput1);
                }
                else
                {
                    RaisePropertyChanged(() => XLMAuxiliaryInput1);
                }
            }
        }

        [CompareProperty("Auxilary input 2", 12, false, "", "", false)]
        public string XLMAuxiliaryInput2
        {
            get
            {
                // No cache field; reads and writes go straight to the model.
                return CurrentExternalIOOptionsModel.XLMAuxiliaryInput2;
            }
            set
            {
                CurrentExternalIOOptionsModel.XLMAuxiliaryInput2 = value;
                if (_validationflag)
                {
                    NotifyOfPropertyChange(() => XLMAuxiliaryInput2);
                }
                else
                {
                    RaisePropertyChanged(() => XLMAuxiliaryInput2);
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsEVRSCapableEnabled
        {
            get
            {
                // Only XLMobile radios can report EVRS capability. For them the answer comes from
                // the personality's VRMobileOptions entry, and a missing entry counts as false.
                // Many setters announce this property because the custom-pattern and
                // level-selector flags test it.
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    VRMobileOptionsModel vrModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.VRMobileOptions);                    
                    if (vrModel != null && vrModel.IsEVRSCapableEnabled)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }


        private void InvertOutputLine1()
        {
            // Swaps the two levels step by step: '-' becomes '_' and any other character becomes
            // '-', so "__--" turns into "--__". The result goes straight to the model without the
            // OutputControlLine1 setter, so the boxes are not touched; the ActiveFirst setter
            // stores the new level afterwards.
            int i = 0;
            char[] charArray = CurrentExternalIOOptionsModel.OutputControlLine1.ToCharArray();

            if (i < charArray.Length)
            {
                do
                {
                    if (charArray[i] == '-')
                    {
                        charArray[i] = '_';
                    }
                    else
                    {
                        charArray[i] = '-';
                    }
                    i++;
                }
                while (i < charArray.Length);
            }
            CurrentExternalIOOptionsModel.OutputControlLine1 = new string(charArray);
        }

        private void ValidateExtOutput()
        {
            // Announces all three ExtOutput values, with NotifyOfPropertyChange during
            // construction and RaisePropertyChanged afterwards.
            if (_validationflag)
            {
                NotifyOfPropertyChange(() => ExtOutput);
                NotifyOfPropertyChange(() => ExtOutput2);
                NotifyOfPropertyChange(() => ExtOutput3);
            }
            else
            {
                RaisePropertyChanged(() => ExtOutput);
                RaisePropertyChanged(() => ExtOutput2);
                RaisePropertyChanged(() => ExtOutput3);
            }
        }

        private void InvertOutputLine2()
        {
            // Same as InvertOutputLine1, for the model's OutputControlLine2.
            int i = 0;
            char[] charArray = CurrentExternalIOOptionsModel.OutputControlLine2.ToCharArray();

            if (i < charArray.Length)
            {
                do
                {
                    if (charArray[i] == '-')
                    {
                        charArray[i] = '_';
                    }
                    else
                    {
                        charArray[i] = '-';
                    }
                    i++;
                }
                while (i < charArray.Length);
            }
            CurrentExternalIOOptionsModel.OutputControlLine2 = new string(charArray);
        }

        private void InvertOutputLine3()
        {
            // Same as InvertOutputLine1, for the model's OutputControlLine3.
            int i = 0;
            char[] charArray = CurrentExternalIOOptionsModel.OutputControlLine3.ToCharArray();

            if (i < charArray.Length)
            {
                do
                {
                    if (charArray[i] == '-')
                    {
                        charArray[i] = '_';
                    }
                    else
                    {
                        charArray[i] = '-';
                    }
                    i++;
                }
                while (i < charArray.Length);
            }

            CurrentExternalIOOptionsModel.OutputControlLine3 = new string(charArray);
        }


        [YamlSerialize(YamlSerializeMethod.Assign)]
        private ObservableDictionary<string, string> OutputListItems 
        {
            get
            {
                return _outputListItems;
            }
            set
            {
                _outputListItems = value;
            }

        }
        [YamlSerialize(YamlSerializeMethod.Assign)]
        private ObservableDictionary<string, string> OutputListItems3OP 
        {
            get
            {
                return _outputListItems3OP;
            }
            set
            {
                _outputListItems3OP = value;
            }

        }

        public void SetOptionList([MarshalAs(UnmanagedType.U1)] bool isRadioChange)
        {
            try
            {
                // Seventeen functions with DISABLED first, in the order each of the three
                // collections will hold them.
                string[] includedOptionsArray =
                {
                    OptionsStringResources.DISABLED,
                       OptionsStringResources.ICALL_ALARM1,    
                       OptionsStringResources.ICALL_ALARM2,
                       OptionsStringResources.ICALL_ALARM3,
                       OptionsStringResources.AUXIALIARY1,
                       OptionsStringResources.AUXIALIARY2,
                       OptionsStringResources.AUXIALIARY3,
                       OptionsStringResources.EMERGENCY1,
                       OptionsStringResources.EMERGENCY2,
                       OptionsStringResources.EMERGENCY3,
                       OptionsStringResources.EMERGENCY_CHECKIN_TIMER1,
                       OptionsStringResources.EMERGENCY_CHECKIN_TIMER2,
                       OptionsStringResources.EMERGENCY_CHECKIN_TIMER3,
                       OptionsStringResources.EXTERNALMUTE,
                       OptionsStringResources.ENCRYPTION_ENABLED,
                       OptionsStringResources.ENCRYPTION_RECEIVED,
                       OptionsStringResources.EXT_TX_INDICATOR
                   };

                // Three separate collections are filled from the same array, so the Output setter
                // adding to OutputList2 leaves the other two lists unchanged.
                ObservableCollection<string> myOutput = new ObservableCollection<string>();
                ObservableCollection<string> myOutput2 = new ObservableCollection<string>();
                ObservableCollection<string> myOutput3 = new ObservableCollection<string>();
                int index = 0;

                while (index < includedOptionsArray.Length)
                {

                    myOutput3.Add(includedOptionsArray[index]);
                    myOutput.Add(includedOptionsArray[index]);
                    myOutput2.Add(includedOptionsArray[index]);
                    ++index;
                }
                // Each setter already announces its list; the calls after them announce all three
                // again.
                OutputList = myOutput;
                OutputList2 = myOutput2;
                OutputList3 = myOutput3;
                NotifyOfPropertyChange(() => OutputList);
                NotifyOfPropertyChange(() => OutputList2);
                NotifyOfPropertyChange(() => OutputList3);

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "ExternalIOOptionsViewModel",
                 "SetOptionList()", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
