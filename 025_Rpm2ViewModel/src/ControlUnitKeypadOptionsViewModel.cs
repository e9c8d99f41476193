/*
 * Presents the control unit keypad options page. It wraps one ControlUnitKeypadOptionsModel and
 * builds four child view models, one for each control head (CH721 system, CH721 scan, XG-25M
 * system, HHC731 hand-held), each over the matching sub-model. Both constructors get the model
 * through CreateOption and then call SetDefaultValues to create the children; if either step
 * fails, the base is disposed and the exception is rethrown. SaveButtonClick writes the whole
 * model as YAML to a .cch path the user chooses. OpenButtonClick reads such a file back, copies
 * its four sub-models into the current model, rebuilds the children over them and raises
 * notifications so bindings pick up the new child instances. Two read-only flags compare the
 * active radio's RadioID against fixed Radios values.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
    /// <summary>
    /// Holds the keypad options model for the current personality. The child view model properties
    /// are replaced, not changed in place, when a file is opened.
    /// </summary>
    [DefaultMember("Item")]
    public class ControlUnitKeypadOptionsViewModel : ErrorModelBase
    {
        #region Class Members
        /// <summary>
        /// Child view models, created only in SetDefaultValues. Each wraps the matching sub-model
        /// of _currentControlUnitKeypadOptionsModel, so they have to be rebuilt whenever those
        /// sub-models are replaced.
        /// </summary>
        CH721SystemControlHeadViewModel _CH721SystemKeys;
        CH721ScanControlHeadViewModel _CH721ScanKeys;
        XG25MSystemControlHeadViewModel _XG25MSystemKeys;
        HHC731HandHeldHeadViewModel _HHC731SystemKeys;
        /// <summary>
        /// The model that is saved to and filled from .cch files. It is set once in a constructor
        /// and never reassigned in this class.
        /// </summary>
        ControlUnitKeypadOptionsModel _currentControlUnitKeypadOptionsModel;
        #endregion

        #region Constructors
        /// <summary>
        /// The base receives the same three arguments, and the option model is created through the
        /// given personality model.
        /// </summary>
        public ControlUnitKeypadOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
        : base(model, option, windowManager)
        {
            try
            {
                // SetDefaultValues has to come after this line because it reads the four
                // sub-models of the model created here.
                _currentControlUnitKeypadOptionsModel = model.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.Set_Control_Unit_Keypad_Options);
                SetDefaultValues();
            }
            catch
            {
                // Disposes through the base and then rethrows with a bare throw, which keeps the
                // original exception and its stack trace.
                base.Dispose(true); throw;
            }
        }
        public ControlUnitKeypadOptionsViewModel()
            : base()
        {
            try
            {
                // Reads the event aggregator from the current personality view model. If there is
                // none, this line throws and the catch block disposes and rethrows.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _currentControlUnitKeypadOptionsModel = CurrentPersonalityModel.CreateOption<ControlUnitKeypadOptionsModel>(ViewModelEnum.Set_Control_Unit_Keypad_Options);
                // The back-reference is set after the model is obtained; a null result from
                // CreateOption would throw here and go to the catch block.
                CurrentControlUnitKeypadOptionsModel.CurrentPersonalityModel = CurrentPersonalityModel;
                // Only the parameterless constructor sets CurrentElement to the option model.
                CurrentElement = _currentControlUnitKeypadOptionsModel;
                SetDefaultValues();
            }
            catch
            {
                base.Dispose(true); throw;
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Release resources held by this view model
        /// </summary>
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base disposal run even if ReleaseResources throws.
                // When disposing is false, only the base runs.
                try
                {
                    ReleaseResources();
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

        #region Custom Methods
        #region SetDefaultErrorFields

        /// <summary>
        /// To setup the default Error Fields in Error Panel
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Element and Name both get the ControlUnitKeypadOptions label, and the child fields
            // are cleared so that no child object is attached to the error entry.
            _errorPanelFields.Element = VMStrings.ControlUnitKeypadOptions;
            _errorPanelFields.Name = VMStrings.ControlUnitKeypadOptions;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = VMStrings.EmptyStr;
            _errorPanelFields.ErrChildObject = null;
        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Setting for Property CH721SystemKeys
        /// </summary>
        public CH721SystemControlHeadViewModel CH721SystemKeys
        {
            get
            {
                // Read-only. A binding learns that the instance was replaced only through the
                // notifications raised in OpenButtonClick.
                return _CH721SystemKeys;
            }
        }
        /// <summary>
        /// Setting for Property CH721ScanKeys
        /// </summary>
        public CH721ScanControlHeadViewModel CH721ScanKeys
        {
            get
            {
                return _CH721ScanKeys;
            }
        }
        /// <summary>
        /// Setting for Property XG25MSystemKeys
        /// </summary>
        public XG25MSystemControlHeadViewModel XG25MSystemKeys
        {
            get
            {
                return _XG25MSystemKeys;
            }
        }
        /// <summary>
        /// Setting for Property HHC731SystemKeys 
        /// </summary>
        public HHC731HandHeldHeadViewModel HHC731SystemKeys
        {
            get
            {
                return _HHC731SystemKeys;
            }
        }

        /// <summary>
        /// Boolean value to check if CH721 System keys are supported
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsCH721SystemKeysSupported
        {
            get
            {
                // True when the active radio's RadioID equals the value of APX8000_H_1_700_800 or
                // of APX6500_1_700_800, and false for every other ID. The Never attribute keeps it
                // out of YAML output.
                return (Convert.ToBoolean((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX8000_H_1_700_800) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX6500_1_700_800))));
            }
        }
        /// <summary>
        /// Boolean value for XG-25M Supported Radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean IsXG25MSupportedRadio
        {
            get
            {
                // True only when RadioID equals the APX_4000 value.
                return (Convert.ToBoolean(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX_4000)));
            }
        }
        /// <summary>
        /// get CurrentControlUnitKeypadOptionsModel
        /// </summary>
        public ControlUnitKeypadOptionsModel CurrentControlUnitKeypadOptionsModel
        {
            get
            {
                return _currentControlUnitKeypadOptionsModel;
            }
        }
        #endregion
        #region Methods
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Saves the keypads of every control head to a .cch file the user picks.
        /// </summary>
        public void SaveButtonClick()
        {
            // A null or empty path writes nothing. Otherwise the whole model, with all four heads,
            // is serialized, and File.WriteAllText overwrites any existing file at that path.
            string path = CommonFunctionalities.SaveDlg(string.Empty, true, string.Empty, "CCH");
            if (!string.IsNullOrEmpty(path))
            {
                File.WriteAllText(path, new YamlSerializer().Serialize(CurrentControlUnitKeypadOptionsModel));
            }
        }

        /// <summary>
        /// Takes the keypads of every control head from a .cch file the user picks.
        /// </summary>
        public void OpenButtonClick()
        {
            // Each picked path is handled in turn, and each pass overwrites the same four
            // sub-models, so with several files the one enumerated last wins. An empty result
            // changes nothing.
            foreach (string path in CommonFunctionalities.OpenDlgFileName(true, "CCH File|*.cch", "*.CCH").Keys)
            {
                // Only the first object read from the file is used, cast to the model type. A file
                // holding another type fails the cast, and the exception leaves this method.
                ControlUnitKeypadOptionsModel opened = (ControlUnitKeypadOptionsModel)new YamlSerializer().DeserializeFromFile(path, typeof(ControlUnitKeypadOptionsModel))[0];
                CurrentControlUnitKeypadOptionsModel.CH721SystemKeys = opened.CH721SystemKeys;
                CurrentControlUnitKeypadOptionsModel.CH721ScanKeys = opened.CH721ScanKeys;
                CurrentControlUnitKeypadOptionsModel.XG25MSystemKeys = opened.XG25MSystemKeys;
                CurrentControlUnitKeypadOptionsModel.HHC731SystemKeys = opened.HHC731SystemKeys;
                // Runs only after all four sub-models have been copied, so it sees the complete
                // new set.
                CurrentControlUnitKeypadOptionsModel.AssignReferenceOnID();
                // Rebuilds the child view models over the copied sub-models; without this step the
                // children would keep editing the previous sub-model objects.
                SetDefaultValues();
                // The child properties have no setters, so these calls are how bound views switch
                // to the new children.
                NotifyOfPropertyChange("CH721SystemKeys");
                NotifyOfPropertyChange("CH721ScanKeys");
                NotifyOfPropertyChange("XG25MSystemKeys");
                NotifyOfPropertyChange("HHC731SystemKeys");
            }
        }

        /// <summary>
        /// Creates new child view models from the current model. It is called by both constructors
        /// and after each opened file.
        /// </summary>
        private void SetDefaultValues()
        {
            _CH721SystemKeys = new CH721SystemControlHeadViewModel(CurrentControlUnitKeypadOptionsModel.CH721SystemKeys);
            _CH721ScanKeys = new CH721ScanControlHeadViewModel(CurrentControlUnitKeypadOptionsModel.CH721ScanKeys);
            _XG25MSystemKeys = new XG25MSystemControlHeadViewModel(CurrentControlUnitKeypadOptionsModel.XG25MSystemKeys);
            _HHC731SystemKeys = new HHC731HandHeldHeadViewModel(CurrentControlUnitKeypadOptionsModel.HHC731SystemKeys);
        }
        #endregion
    }
}
