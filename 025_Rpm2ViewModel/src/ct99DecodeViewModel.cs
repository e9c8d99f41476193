using System;
using System.Reflection;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ct99DecodeViewModel : ErrorModelBase
    {
        private string _guid;
        private string _name;
        private double _toneA;
        private double _toneB;
        private double _toneC;
        private double _toneD;
        private bool _jalvelin;
        private bool _validationFlag;
        private Ct99DecodeModel _currentCurrentCt99DecodeModel;

        /// <summary>
        /// Wraps an existing table without adding anything to the personality; the parameterless
        /// constructor is the one that creates a new table.
        /// </summary>
        public ct99DecodeViewModel(Ct99DecodeModel Ct99Decode)
            : base(Ct99Decode)
        {
            _currentCurrentCt99DecodeModel = Ct99Decode;
        }

        public ct99DecodeViewModel()
        {
            // A fresh id is made only for a newly created table; tables wrapped from an existing
            // model leave _guid unset.
            _guid = CommonFunctionalities.GenerateUniqueID();

            // Add Ct99Decode to Data Model and return a reference to the construct
            Type99DecodeModel op = CurrentPersonalityModel.GetOption<Type99DecodeModel>(ViewModelEnum.Type99Decode); // gets existent container
            // With no Type 99 Decode option in the personality there is nowhere to add a table, so
            // the object is left with no model, and any property access will then fail on a null
            // model.
            if (op == null)
                return;
            // The new table is added to the option's own Tables collection, so it becomes part of
            // the personality as soon as this view model is built.
            Ct99DecodeModel newModel = CurrentPersonalityModel.AddCollections<Ct99DecodeModel>(op, op.Tables) as Ct99DecodeModel;

            _currentCurrentCt99DecodeModel = newModel;

            // Nullify for New Personality behavior
            newModel.CurrentPersonalityModel = null;

            // Set Current Element
            CurrentElement = _currentCurrentCt99DecodeModel;
        }

        public virtual void SetDefaultErrorFields()
        {
            // The error panel always labels the entry as Table 000, whichever table this is.
            _errorPanelFields.Element = "Type 99 Decode"; // Element name system or conv
            _errorPanelFields.Name = "Type 99 Decode"; // Name of system or conv
            _errorPanelFields.AdditionalErrorString = "for Table 000"; // Additional distinguishing valuation

            // This reads the Guid property, not the _guid field set in the constructor.
            _errorPanelFields.Guid = Guid;  // Guid of containing entity (never tab view model)
            _errorPanelFields.ErrObject = this; // instance of container view model
            _errorPanelFields.ChildGuid = ""; // Guid of current (child) entity within tab (if any)
            _errorPanelFields.ErrChildObject = null; // instance of child (current object) view model
        }

        /* View Model Support Methods */
        public string Name
        {
            get { return CurrentCt99DecodeModel.Name; }
            set { CurrentCt99DecodeModel.Name = value; }
        }

        public double ToneA
        {
            get { return CurrentCt99DecodeModel.ToneA; }
            set
            {
                CurrentCt99DecodeModel.ToneA = value;
                RaisePropertyChanged("ToneA");
            }
        }
        public double ToneB
        {
            get { return CurrentCt99DecodeModel.ToneB; }
            set
            {
                CurrentCt99DecodeModel.ToneB = value;
                RaisePropertyChanged("ToneB");
            }
        }
        public double ToneC
        {
            get { return CurrentCt99DecodeModel.ToneC; }
            set
            {
                CurrentCt99DecodeModel.ToneC = value;
                RaisePropertyChanged("ToneC");
            }
        }
        public double ToneD
        {
            get { return CurrentCt99DecodeModel.ToneD; }
            set
            {
                // ToneD is rounded to one decimal place before it is stored, with halves rounded
                // away from zero: 1234.45 becomes 1234.5 and -2.25 becomes -2.3.
                value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
                CurrentCt99DecodeModel.ToneD = value;
                ToneDValidation(value);
                RaisePropertyChanged("ToneD");
            }

        }

        /// <summary>
        /// The result is always true; the only effect is a ToneD change notice.
        /// </summary>
        public bool ToneDValidation(double toned)
        {
            NotifyOfPropertyChange("ToneD");
            return true;
        }
        public bool Jalvelin
        {
            get { return CurrentCt99DecodeModel.Jalvelin; }
            set
            {
                CurrentCt99DecodeModel.Jalvelin = value;
                // Changing Jalvelin also raises a ToneD change notice, so anything bound to ToneD
                // is refreshed.
                ToneDValidation(ToneD);
                RaisePropertyChanged("Jalvelin");
            }
        }
        // Accessor methods
        public Ct99DecodeModel CurrentCt99DecodeModel { get { return _currentCurrentCt99DecodeModel; } }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
    }
}
