/*
 * Holds the selected tone encode type and a list of tone frequency rows. AssignReferenceOnID links
 * each row to this option and the current personality, then runs the row's business rule.
 * RemoveError links the rows the same way and clears their ToneFrequency, ToneLength and
 * InterDigitDelay errors. The list is created on first read, and ClearFrequencyList swaps in a new
 * empty one.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using static RPM2_Utilities.Translator;
using System.Runtime.CompilerServices;

namespace RPM2_Model
{
    /// <summary>
    /// Class EncodeTypeModel.
    /// </summary>
    public class EncodeTypeModel : OptionsBase
    {
        #region Private Members

        string _selectedToneEncodeType;        
        ObservableCollection<ChildDataElementModel> _toneFrequencyList;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EncodeTypeModel() : base()
        {
            ElementName = "Tone Encode Options";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Property method to set or return Encode type.
        /// </summary>
        [CompareProperty(propertyDescription: "Selected Tone Encode Type", propertyorder: (int)DataConfigOptionSeqNo.SelectedToneEncodeType,
            isvalueCompareType: false, modulename: "", datacontext: "", subOptionValue: false)]
        public string SelectedToneEncodeType
        {
            get { return _selectedToneEncodeType; }
            set { _selectedToneEncodeType = value; }
        }

        [CompareProperty(propertyDescription: "Tone Frequency List", propertyorder: (int)DataConfigOptionSeqNo.ToneFrequencyListObservableCollection, isvalueCompareType: false, modulename: "", datacontext: "ToneNumber", subOptionValue: false)]
        public ObservableCollection<ChildDataElementModel> ToneFrequencyList
        {
            get
            {
                // Created on first read, so callers of the getter never receive null; the field
                // itself can still be null, which the methods below check.
                if (_toneFrequencyList == null)
                {
                    _toneFrequencyList = new ObservableCollection<ChildDataElementModel>();
                }
                return _toneFrequencyList;
            }
            set
            {
                _toneFrequencyList = value;
            }
        }
        #endregion

        #region Methods        

        /// <summary>
        /// Method to set Default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Stores the description text of the NoEncode value, not the enum value itself, to
            // match the string property.
            _selectedToneEncodeType = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.NoEncode);
        }

        /// <summary>
        /// Method to assign reference on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Reads the field, not the getter, so a list never read stays null and no rows are
            // visited.
            if (_toneFrequencyList != null)
            {
                foreach (ChildDataElementModel toneModel in _toneFrequencyList)
                {
                    toneModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                    toneModel.ParentModel = this;
                    toneModel.AssignReferenceOnID();
                    toneModel.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Method to remove error
        /// </summary>
        public void RemoveError()
        {
            if (_toneFrequencyList != null)
            {
                foreach (ChildDataElementModel toneModel in _toneFrequencyList)
                {
                    // References are set first, so each row's RemoveError runs with this option's
                    // personality and parent.
                    toneModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                    toneModel.ParentModel = this;
                    toneModel.RemoveError("ToneFrequency", "", false, "");
                    toneModel.RemoveError("ToneLength", "", false, "");
                    toneModel.RemoveError("InterDigitDelay", "", false, "");
                }
            }
        }

        /// <summary>
        /// Method to clear Frequency List
        /// </summary>
        public void ClearFrequencyList()
        {
            // Replaces the list rather than clearing it, so a reference taken earlier from
            // ToneFrequencyList still points at the old rows.
            _toneFrequencyList = new ObservableCollection<ChildDataElementModel>();
        }
        #endregion
    }
}
