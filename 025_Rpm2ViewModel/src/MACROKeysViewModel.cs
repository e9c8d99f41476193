/*
 * Edits ten named macros, each holding a list of keystrokes and an activation choice taken from
 * PressReleaseList. On construction, the stored keystroke entries of a MACROKeysModel are wrapped
 * into one view-model collection per macro, and the activation values are copied. The macro name
 * held on the model then decides which collection KeyStrokeList returns and which value
 * PressRelease reads. Edits flow back to the model through PressRelease and the MacroDictionary
 * and MacroActivateDictionary setters. Deactivation and disposal release the event-aggregator
 * subscriptions.
 */
using AACComponent;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Yaml.Serialization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace RPM2_ViewModel
{
   /// <summary>
   /// The selected macro is not stored here but on CurrentMacroKeysModel.MACRO, so every member
   /// keyed by the selected macro reads it from the model.
   /// </summary>
   [DefaultMember("Item")]
    public class MACROKeysViewModel : ErrorModelBase
    {
       #region DataMembers
        /// <summary>
        /// Works as a scratch list while InitDefaultValues runs; once a macro is selected, the
        /// KeyStrokeList getter points it at that macro's collection in MacroDictionary.
        /// </summary>
        private ObservableCollection<MACROKeyViewModel> _keyStrokeList;
        private ObservableCollection<object> _selectedMacroKeystroke;
        private List<string> _macroList;
        private List<string> _pressReleaseList;
        private string _macro;
        private string _pressRelease;
        private ObservableCollection<MACROKeyViewModel> _keyStrokeTempList;
        private MACROKeysModel _currentMacroKeysModel;
        /// <summary>
        /// Keyed by the names in _macroList; each value holds the keystroke view models built for
        /// that macro.
        /// </summary>
        private Dictionary<string, ObservableCollection<MACROKeyViewModel>> _macroDictionary;
        private Dictionary<string, string> _macroActivateDictionary;
        #endregion

       #region Private Method
        /// <summary>
        /// Must run after _currentMacroKeysModel, _keyStrokeList and _macroList are set, as both
        /// constructors do; every macro name must be a key in the model's two dictionaries, or the
        /// lookup throws KeyNotFoundException.
        /// </summary>
        private void InitDefaultValues()
        {
            try
            {
                // The setters run with empty dictionaries here, so their Count > 0 branches skip
                // the copy back into the model.
                MacroDictionary = new Dictionary<string, ObservableCollection<MACROKeyViewModel>>();
                MacroActivateDictionary = new Dictionary<string, string>();
                foreach (string macro in _macroList)
                {
                    MacroDictionary[macro] = new ObservableCollection<MACROKeyViewModel>();
                    MacroActivateDictionary[macro] = CurrentMacroKeysModel.MacroActivateDictionaryData[macro];
                    // Emptying the scratch list makes the numbering below restart at 1 for each
                    // macro.
                    _keyStrokeList.Clear(); 
                    foreach (ChildDataElementModel model in CurrentMacroKeysModel.MacroDictionaryData[macro])
                    {
                        MACROKeyViewModel macroKeyViewModel = new MACROKeyViewModel(model as MACROKeyModel, macro);
                            int listCount;
                            // The list was created by the constructor and so is never null here,
                            // which makes listCount at least 1 and the branch always taken.
                            if ((listCount = _keyStrokeList != null ? _keyStrokeList.Count + 1 : 0) > 0)
                            {
                                // Order is the keystroke's 1-based position within its macro; for
                                // the third entry, listCount is 3, formatted as "003", and parsed
                                // back to 3.
                                macroKeyViewModel.Order = Convert.ToInt16((listCount).ToString("000"));
                                _keyStrokeList.Add(macroKeyViewModel);
                                MacroDictionary[macro].Add(macroKeyViewModel);
                                NotifyOfPropertyChange("IsKeystokeCountReached");
                            }
                        }
                    } 
                // Sets only the backing field; the PressRelease getter ignores it and reads the
                // model's value for the selected macro.
                _pressRelease = "PRESS";
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

       #region Constructors
        /// <summary>
        /// Loads the existing macro-key option from the given personality; if setup throws, the
        /// finally block disposes the base before the exception propagates.
        /// </summary>
        public MACROKeysViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            bool constructed = false;
            try
            {
                this._currentMacroKeysModel = options.GetOption<MACROKeysModel>(RPM2_Utilities.ViewModelEnum.VIEWMACROKEYS);
                
                _keyStrokeList = new ObservableCollection<MACROKeyViewModel>();
                _keyStrokeTempList = new ObservableCollection<MACROKeyViewModel>();
                this._macroList = new List<string> { "MACRO 1", "MACRO 2", "MACRO 3", "MACRO 4", "MACRO 5", "MACRO 6", "MACRO 7", "MACRO 8", "MACRO 9", "MACRO 10" };
                InitDefaultValues();
                constructed = true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Builds the screen for a new option created from the current personality. Unlike the
        /// other constructor, a failure here is logged and shown to the user, and keepInstance is set so
        /// the instance is not disposed.
        /// </summary>
        public MACROKeysViewModel()
        {
            bool keepInstance = false;
            try
            {
                // The event aggregator comes from the current personality view model and must be
                // assigned before Subscribe, since ReleaseSubscriptions later unsubscribes through
                // the same field.
                this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                this._eventAggregator.Subscribe(this);
                _keyStrokeList = new ObservableCollection<MACROKeyViewModel>();
                _keyStrokeTempList = new ObservableCollection<MACROKeyViewModel>();
                this._currentMacroKeysModel = this.CurrentPersonalityModel.CreateOption<MACROKeysModel>(ViewModelEnum.VIEWMACROKEYS);
                // The new option is detached from its personality model right after creation and
                // then becomes this screen's CurrentElement.
                this._currentMacroKeysModel.CurrentPersonalityModel = null;
                this.CurrentElement = this._currentMacroKeysModel;
                this._macroList = new List<string> { "MACRO 1", "MACRO 2", "MACRO 3", "MACRO 4", "MACRO 5", "MACRO 6", "MACRO 7", "MACRO 8", "MACRO 9", "MACRO 10" };
                InitDefaultValues();
                keepInstance = true;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "MACROKeysViewModel", "MACROKeysViewModel()", ex.Message, ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "MACROKeysViewModel", "MACROKeysViewModel()");
                RPMMessageBox.Show(ex.Message);
                keepInstance = true;
            }
            finally
            {
                if (!keepInstance)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

       #region Public Properties

        /// <summary>
        /// When a macro is selected, get returns that macro's collection and set replaces it in
        /// MacroDictionary; with no selection, both use the _keyStrokeList field alone.
        /// </summary>
        public ObservableCollection<MACROKeyViewModel> KeyStrokeList
        {
            get
            {
                if (CurrentMacroKeysModel.MACRO != null)
                {
                    _keyStrokeList = MacroDictionary[CurrentMacroKeysModel.MACRO];
                }
                return _keyStrokeList;
            }
            set
            {
                _keyStrokeList = value;
                if (CurrentMacroKeysModel.MACRO != null)
                {
                    MacroDictionary[CurrentMacroKeysModel.MACRO] = _keyStrokeList;
                }             
                RaisePropertyChanged("KeyStrokeList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeystokeCountReached
        {
            get
            {
                // Returns true while the current macro holds fewer than 20 keystrokes and false
                // from 20 on; with 19 entries it is true, with 20 it is false.
                if (KeyStrokeList != null && KeyStrokeList.Count >= 20)
                    return false;
                else
                    return true;
            }      
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedMacroKeystroke
        {
            get
            {
                return _selectedMacroKeystroke;
            }
            set
            {
                _selectedMacroKeystroke = value;             
                RaisePropertyChanged("SelectedMacroKeystroke");
            }
        }

        public List<string> MacroList
        {
            get
            {
                return _macroList;
            }
            set
            {
                _macroList = value;       
                RaisePropertyChanged("MacroList");
            }
        }

        public List<string> PressReleaseList
        {
            get
            {
                // The list is rebuilt on every read, so a value passed to the setter is replaced
                // the next time the getter runs.
                this._pressReleaseList = new List<string> { "PRESS", "RELEASE", "PRESS & RELEASE" };
                return this._pressReleaseList;
            }
            set
            {
                _pressReleaseList = value;            
                RaisePropertyChanged("PressReleaseList");
            }
        }
    
        public string MACRO
        {
            get
            {
                return CurrentMacroKeysModel.MACRO;
            }
            set
            {
                _macro = value;
                // KeyStrokeList and PressRelease are then raised as well, because both derive
                // their values from the selected macro.
                CurrentMacroKeysModel.MACRO = value;
                RaisePropertyChanged("MACRO");   
                RaisePropertyChanged("KeyStrokeList");
                RaisePropertyChanged("PressRelease");              
            }
        }

        public string PressRelease
        {
            get
            {
                // Uses the selected macro as the dictionary key, so a macro must be selected
                // first; a null key makes the Dictionary indexer throw ArgumentNullException.
                string pressRelease = CurrentMacroKeysModel.MacroActivateDictionaryData[CurrentMacroKeysModel.MACRO];
                _pressRelease = pressRelease;
             
                return pressRelease;
            }
            set
            {
                // Writes the value both to this view model's dictionary and to the model's
                // dictionary, so the two stay equal for the selected macro.
                MacroActivateDictionary[CurrentMacroKeysModel.MACRO] = value;
                CurrentMacroKeysModel.MacroActivateDictionaryData[CurrentMacroKeysModel.MACRO] = value;
                _pressRelease = value;
                RaisePropertyChanged("PressRelease");                
            }
        }

        public Dictionary<string, ObservableCollection<MACROKeyViewModel>> MacroDictionary
        {
            get
            {
                return _macroDictionary;
            }
            set
            {
                _macroDictionary = value;
                  // A non-empty dictionary is written back to the model for every macro in
                  // _macroList; each macro needs an entry, and both its view-model list and the
                  // model's child list need at least 20 items, or the indexers throw.
                  if (value.Count > 0)
                  {
                    MACROKeyModel macrokeyModel;
                    foreach (string key in this._macroList)
                    {
                        ObservableCollection<MACROKeyViewModel> modelList = MacroDictionary[key];
                        ObservableCollection<ChildDataElementModel> childModelList = CurrentMacroKeysModel.MacroDictionaryData[key];
                        int count = 0;
                        do
                        {
                            macrokeyModel = childModelList[count] as MACROKeyModel;
                            // The validation flag is switched off while the three fields are
                            // copied and switched back on afterward.
                            macrokeyModel.validation = false;
                            macrokeyModel.Activate = modelList[count].Activate;
                            macrokeyModel.Keystroke = modelList[count].Keystroke;
                            macrokeyModel.MacroNum = modelList[count].MacroNum;
                            macrokeyModel.validation = true;
                            count++;
                        }
                        while (count < 20);
                    }
                  }
            }
        }

        public Dictionary<string, string> MacroActivateDictionary
        {
            get
            {
                return _macroActivateDictionary;
            }
            set
            {
                _macroActivateDictionary = value;
                  // A non-empty dictionary must contain every name in _macroList; each value is
                  // copied into the model's activation data.
                  if (value.Count > 0)
                  {
                      foreach (string macro in _macroList)
                      {
                          CurrentMacroKeysModel.MacroActivateDictionaryData[macro] = value[macro];
                      }
                  }      
            }
        }
      
        public ObservableCollection<MACROKeyViewModel> KeyStrokeTempList
        {
            get
            {
                return _keyStrokeTempList;
            }
            set
            {
                _keyStrokeTempList = value;                
                RaisePropertyChanged("KeyStrokeTempList");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
               byte i;
                 // True only when the active radio ID equals one of the ten radio types listed
                 // below; the byte i only carries that result to the return statement.
                 if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200M_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL185M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.TK280) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL145M) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XL155M) )
                 {
                     i = 1;
                 }
                 else 
                 {
                     i = 0;
                 }
                 return i != 0;
            }
        }

        public override void ViewModelDeactivate()
        {
            bool isUnsubscribe = false;
            // Deactivates the keystroke view models of the currently selected macro only; the
            // collections of the other macros are not visited here.
            foreach (var item in KeyStrokeList)
            {
                item.ViewModelDeactivate(true);
                isUnsubscribe = true;
            }

            // The bulk unsubscribe for "MACROKeyViewModel" runs only if the loop found at least
            // one keystroke, and it happens before the base deactivation.
            if (isUnsubscribe)
            {
                this._eventAggregator.BulkUnSubscribe("MACROKeyViewModel");
            }
            base.ViewModelDeactivate();
        }

        #endregion

       #region Properties
        public MACROKeysModel CurrentMacroKeysModel
        {
            get
            {
                return _currentMacroKeysModel;
            }
        }
        #endregion


        #region Destructor
        /// <summary>
        /// Unsubscribes this instance from the aggregator it subscribed to; it runs only from
        /// Dispose when disposing is true.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            this._eventAggregator.Unsubscribe(this);
        }
        #endregion

        #region Disposers
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Wrapping this call in try/finally means base.Dispose(true) still runs even
                    // if the unsubscribe throws.
                    ReleaseSubscriptions();
                }
                finally
                {

                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path, where disposing is false, the subscriptions are left
                // alone and only the base class cleans up.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
