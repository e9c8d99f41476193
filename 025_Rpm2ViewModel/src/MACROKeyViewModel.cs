/*
 * Gives one MACRO key entry of a radio personality a bindable surface whose key stroke,
 * activation, macro number and order read from and write to a MACROKeyModel. The model is either
 * passed in or created through the current personality, in which case the view model subscribes to
 * the shared event aggregator taken from PersonalityDistributor. Setting Keystroke or Activate
 * raises change notices for both and for InComplete, whose getter publishes this instance before
 * reading the error dictionary. Dispose unsubscribes from the aggregator before base disposal.
 */
using System;
using System.Diagnostics;
using Rpm2Model = RPM2_Model;
using RPM2_Model;
using System.Collections.ObjectModel;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// MACROKeyViewModel
    /// </summary>
    public class MACROKeyViewModel : ErrorModelBase
    {
        private int _order;
        private KeyStroke _keystroke;
        private string _activate;
        private List<string> _activateList;
        private ObservableCollection<KeyStroke> _keyList;
        private bool _inComplete; 
        private string _macroNum;
        /// <summary>
        /// The backing model that Keystroke, Activate, MacroNum and Order all go through; it must
        /// be set before any of those properties is used.
        /// </summary>
        private MACROKeyModel _currentMacroModel;

        #region [C'tors, D'tors, Initialization]
        /// <summary>
        /// Wraps an existing model and does not subscribe to the event aggregator; any failure
        /// disposes the base and rethrows.
        /// </summary>
        public MACROKeyViewModel(MACROKeyModel macroMod, String macro)
            : base(macroMod)
        {
            try
            {
                this._keyList = new ObservableCollection<KeyStroke>();
                this._keystroke = KeyStroke.NULL;
                this._activate = " ";
                this._currentMacroModel = macroMod;
                MacroNum = macro;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        public MACROKeyViewModel(string macro)
        {
            try
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this); 
                _macroNum = macro;
                this._keyList = new ObservableCollection<KeyStroke>();
                this._keystroke = KeyStroke.NULL;
                this._activate = " ";
                SetDefaultErrorFields();

                // MacroNum is written only when a model was created, because its setter writes
                // through CurrentMacroModel, which stays unset when the personality has no MACRO
                // keys option.
                if (AddMacroModel())
                {
                    MacroNum = macro;
                }
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates a new model named "MACRO 1"; unlike the other constructors, a failure is logged
        /// and shown in a message box instead of being rethrown, so the object is still returned.
        /// </summary>
        public MACROKeyViewModel()
        {
            try
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
                _keyList = new ObservableCollection<KeyStroke>();
                this._keystroke = KeyStroke.NULL;
                this._activate = " ";
                _macroNum = "MACRO 1";
                SetDefaultErrorFields();

                AddMacroModel();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel, "MACROKeyViewModel", "MACROKeyViewModel()", ex.Message, ex.StackTrace);
                Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "MACROKeyViewModel", "MACROKeyViewModel()");
                RPMMessageBox.Show(ex.Message);
            }
        }

        void Cleanup()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Adds a new macro key model to the personality's MACRO keys option and makes it this
        /// view model's model; false when the personality has no MACRO keys option.
        /// </summary>
        private bool AddMacroModel()
        {
            // CreateOption supplies the MACRO keys option, and the new key is added to that
            // option's KeyStrokeList collection.
            MACROKeysModel mackeys = CurrentPersonalityModel.CreateOption<MACROKeysModel>(ViewModelEnum.MACROKEYS);
            if (mackeys == null)
            {
                return false;
            }
            MACROKeyModel macroKey = CurrentPersonalityModel.AddCollections<MACROKeyModel>(mackeys, mackeys.KeyStrokeList) as MACROKeyModel;
            _currentMacroModel = macroKey;
            _currentMacroModel.CurrentPersonalityModel = null;
            // Points the base class's current element at the new model.
            CurrentElement = _currentMacroModel;
            return true;
        }
        #endregion

        #region [Methods]
         /// <summary>
        /// To Set the Default Error Fields
        /// </summary>
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "MACRO Keys";
            _errorPanelFields.Name = "MACRO Keys";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion

        #region [Properties]
        /// <summary>
        /// The getter returns the local integer, while the setter also writes its string form to
        /// the model, for example 3 becomes "3".
        /// </summary>
        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
                CurrentMacroModel.Order = _order.ToString();
            }
        }

        public KeyStroke Keystroke
        {
            get
            {
           
                return CurrentMacroModel.Keystroke;
            }
            // Activate and InComplete are raised as well because completeness depends on both
            // fields together.
            set
            {
                _keystroke = value;
                CurrentMacroModel.Keystroke = value;
                RaisePropertyChanged("Keystroke");
                RaisePropertyChanged("Activate");
                RaisePropertyChanged("InComplete");
            }
        }

        public string Activate
        {
            get
            {
                return CurrentMacroModel.Activate;
            }
            set
            {
                // A null value leaves the model unchanged, but the notices are still raised so
                // bindings re-read the model's value.
                if (value != null)
                {
                    _activate = value;
                    CurrentMacroModel.Activate = value;
                }
                RaisePropertyChanged("Activate");
                RaisePropertyChanged("Keystroke");
                RaisePropertyChanged("InComplete");
            }
        }

        public string MacroNum
        {
            get
            {
                return CurrentMacroModel.MacroNum;
            }
            set
            {
                _macroNum = value;
                CurrentMacroModel.MacroNum = value;
            }
        }

        /// <summary>
        /// Each read builds a fresh list whose first entry is a blank of five spaces, followed by
        /// the four activation names.
        /// </summary>
        public List<string> ActivateList
        {
            get
            {
                _activateList = new List<string>();
                _activateList.Add("     ");
                _activateList.Add("PRESS");
                _activateList.Add("RELEASE");
                _activateList.Add("FOLLOW");
                _activateList.Add("PRESS & RELEASE");
                return _activateList;
            }
            set
            {
                _activateList = value;
                RaisePropertyChanged("ActivateList");
            }
        }

        public ObservableCollection<KeyStroke> KeyList
        {
            get
            {
                // Builds the list anew on every read from all KeyStroke values sorted ascending.
                _keyList = new ObservableCollection<KeyStroke>(ToneEncodeOption.EnumToListSortAscending<KeyStroke>());
                // For a portable radio type of the active band split, DCMUTE and PF1 are removed;
                // other radio types get the full list.
                if (CommonFunctionalities.IsPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (_keyList.Count > 0)
                    {
                        if (_keyList.Contains(KeyStroke.DCMUTE))
                        {
                            _keyList.Remove(KeyStroke.DCMUTE);
                        }
                        if (_keyList.Contains(KeyStroke.PF1))
                        {
                            _keyList.Remove(KeyStroke.PF1);
                        }
                    }
                }
                return _keyList;
            }
        }

        /// <summary>
        /// Derived on every read, so it is never written to YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {
                try
                {
                    // Publishes this instance through the aggregator before checking _errors, so
                    // the dictionary is read only after subscribers have received the instance.
                    _eventAggregator.Publish(this);
                    Dictionary<string, string> errors = _errors;
                    // True when the error dictionary is non-null and holds at least one entry;
                    // null or empty gives false.
                    if (null != errors && errors.Count > 0)
                        _inComplete = true;
                    else
                        _inComplete = false;

                    return _inComplete;
                }
                catch (Exception)
                {

                    throw;
                }

            }
        }

        public MACROKeyModel CurrentMacroModel
        {
            get { return _currentMacroModel; }
        }
        #endregion

        #region [Dispose Methods]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures base disposal still runs when unsubscribing throws.
                try
                {
                    Cleanup();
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

        #endregion
    }
}
