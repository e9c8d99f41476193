/*
 * Models one programmable individual call entry: call name, long name, unit ID, all-call, digital,
 * P25 encryption, display mode and an optional P25 wide-area network. Most setters store the value
 * and rerun a validator that clears its own error key and sets it again if needed. Every validator
 * except the long-name check does nothing until CurrentPersonalityModel is attached. The network
 * is kept both as an object and as a RefID, and each setter tries to rebuild the other from it, so
 * a RefID can be resolved once the personality's networks exist. RunBusinessRule and
 * ActionOnRadioChange share a counter that makes the next two radio-change calls after a rule run
 * do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Collections.ObjectModel;
using static RPM2_Utilities.Translator;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Contains Business Logic for Individual Call operation (Digital & Analog)
    /// </summary>
    public class ProgrammableIndividualCallModel : ChildDataElementModel
    {
        private string _Order;

        private string _callName;

        private string _longName;

        private bool _allCall;

        private bool _digital;

        private int _unitId;

        private bool _p25Encrypted;

        private string _display;

        /// <summary>
        /// Number of ActionOnRadioChange calls still to skip; RunBusinessRule sets it to 2 and
        /// SetDefaultValues sets it to 0.
        /// </summary>
        private int _count;

        private P25NetworkModel _selectedP25Wan; // Serialized

        /// <summary>
        /// RefID form of _selectedP25Wan, 0 when no network is chosen; AssignP25WANOnRefID turns it
        /// back into the object.
        /// </summary>
        private int _selectedP25WanRef; // Deserialized
        /// <summary>
        /// intilises the program individual call collections
        /// </summary>
        public ProgrammableIndividualCallModel()
        {
            ElementName = "Programmable Individual Call Options";
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the Order
        /// </summary>
        [CompareProperty("Order", 5)]
        public override string Order
        {
            get
            {
                // Order is the 1-based position in the parent's IndividualCalls list, so it
                // follows reordering and ignores the value given to the setter. ParentModel must
                // be a ProgrammableIndividualCallOptionsModel or the cast throws, and an entry not
                // in the list gets "0" because IndexOf returns -1.
                return (((ProgrammableIndividualCallOptionsModel)this.ParentModel).IndividualCalls.IndexOf(this) + 1).ToString();
            }
            set
            {
                _Order = value;
            }
        }
        /// <summary>
        /// Sets the Call Name.
        /// </summary>
        [CompareProperty("Call Name", 6)]
        [DefaultValue("")]
        public string CallName
        {
            get
            {
                return _callName;
            }
            set
            {
                _callName = value;
                // The unit ID rule depends on the call name, so a name change rechecks it.
                ValidateUnitId();
            }
        }

        /// <summary>
        /// Sets the Long Name.
        /// </summary>
        [CompareProperty("Long Name", 7)]
        [Field(FieldName = "LongName", SupportedRadios = ErrorHandlingForRadios.RZA)]
        [DefaultValue("")]
        public string LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                _longName = value;
                // The validator also uppercases the stored text, so the getter returns the
                // uppercased value.
                ValidateLongName();
            }
        }

        [Field(FieldName = "P25 WA Network", SupportedRadios = ErrorHandlingForRadios.RP25 & (~ErrorHandlingForRadios.TITAN))]
        [CompareProperty("P25 WA Network", 14, true, "Name", "")]
        public P25NetworkModel SelectedP25Wan
        {
            get
            {
                return _selectedP25Wan;
            }
            set
            {
                RegisterEvent(value, _selectedP25Wan, ValidateP25Wan);
                // The field is updated before the RefID is rebuilt from it, and validation runs
                // last because it may clear the field again when the network is not in the
                // personality.
                _selectedP25Wan = value;
                AssignRefIdOnP25WAN();
                ValidateP25Wan();
            }
        }

        public int SelectedP25WanRef
        {
            get
            {
                return _selectedP25WanRef;
            }
            set
            {
                _selectedP25WanRef = value;
                AssignP25WANOnRefID();
            }
        }

        private void AssignRefIdOnP25WAN()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // With no personality attached the RefID is left as it was; a null network maps to
                // RefID 0.
                _selectedP25WanRef = _selectedP25Wan == null ? 0 : _selectedP25Wan.RefID;
            }
        }

        private void AssignP25WANOnRefID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                ObservableCollection<ChildDataElementModel> lst = this.CurrentPersonalityModel.GetNetworks();
                // When the network list is null or empty the current selection is kept unchanged.
                if (null != lst && lst.Count > 0)
                {
                    List<ChildDataElementModel> temp = lst.Where(a => a.RefID == (_selectedP25WanRef)).ToList();
                    // Takes the first network with a matching RefID; no match, or a match that is
                    // not a P25NetworkModel, leaves the selection null.
                    _selectedP25Wan = temp.Count() > 0 ? temp[0] as P25NetworkModel : null;
                    // Writes the field directly rather than through SelectedP25Wan, so the RefID
                    // is not rewritten and ValidateP25Wan does not run here.
                    RegisterEvent(_selectedP25Wan, null, ValidateP25Wan);
                }
            }
        }

        /// <summary>
        /// Validate Long Name
        /// </summary>
        private void ValidateLongName()
        {

            // Runs whether or not a personality is attached; a null long name stays null and gets
            // no error.
            if (this._longName != null)
            {
                this._longName = this._longName.ToUpper();
            }

            // Clears error message for long name
            this.RemoveError("LongName");

            // Only non-blank names are checked: "--" gets LongNameError, while "ab-" is stored as
            // "AB-" with no error.
            if (this._longName != null && this._longName.Length > 0 && !string.IsNullOrWhiteSpace(_longName))
            {
                if (!CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                {
                    this.SetDataError("LongName", string.Format(Translate.Translate("LongNameError").ToString()), "txtLongName");
                }
            }
        }



        /// <summary>
        /// Allows to set the value of allCall
        /// </summary>
        [CompareProperty("All Call", 11)]
        [DefaultValue(false)]
        public bool Allcall
        {
            get
            {
                return _allCall;
            }
            set
            {
                _allCall = value;
                // Unit ID errors are waived for all-call entries, so toggling this rechecks them.
                ValidateUnitId();
            }
        }

        [CompareProperty("Digital", 12)]
        [Field(FieldName = "Digital", SupportedRadios = ErrorHandlingForRadios.XG100M | ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR)]
        public bool Digital
        {
            get
            {
                return _digital;
            }
            set
            {
                _digital = value;
            }
        }

        /// <summary>
        /// Sets the Unit ID
        /// </summary>
        [CompareProperty("Unit ID", 10, false, "", "")]
        [Field(FieldName = "UnitId", SupportedRadios = ErrorHandlingForRadios.RZAM | ErrorHandlingForRadios.RPM)]
        [DefaultValue(0)]
        public int UnitId
        {
            get
            {
                return _unitId;
            }
            set
            {
                _unitId = value;
                ValidateUnitId();
            }
        }
        /// <summary>
        /// Validate Unit ID
        /// </summary>
        private void ValidateUnitId()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Both checks below share the UnitId key, which is cleared first so a corrected
                // value drops the old message.
                this.RemoveError("UnitId");

                // Range check through BRule with bounds 0 and CommonFunctionalities.UNIT_ID_MAX;
                // it is skipped for all-call entries and for negative IDs.
                if (!BRule.ValidateUnitId(this._unitId, 0, CommonFunctionalities.UNIT_ID_MAX) && !this.Allcall && _unitId >= 0)
                {
                    this.SetDataError("UnitId", string.Format(Translate.Translate("UnitIdToolTip").ToString()), "IndividualCallDetailedPageView");
                }

                // A named entry needs a non-zero unit ID unless it is an all-call: CallName
                // "DISPATCH", UnitId 0 and Allcall false give the CallNameUnitIdToolTip error.
                if (this._callName != null && this._callName != string.Empty && this._unitId == 0 && !this._allCall)
                {
                    this.SetDataError("UnitId", string.Format(Translate.Translate("CallNameUnitIdToolTip").ToString()), "IndividualCallDetailedPageView");
                }
            }
        }

        /// <summary>
        /// Gets the additional string used for error reporting
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            // Appended to error text to name the entry, e.g. " for DISPATCH"; a null call name
            // gives " for ".
            return " for " + this._callName;
        }

        [CompareProperty("P25 Encrypted", 15)]
        [Field(FieldName = "P25Encrypted", SupportedRadios = ErrorHandlingForRadios.RPMiTitAPX)]
        [DefaultValue(false)]
        public bool P25Encrypted
        {
            get
            {
                return _p25Encrypted;
            }
            set
            {
                _p25Encrypted = value;
            }
        }

        [CompareProperty("Display", 9)]
        [DefaultValue("Alpha & Numeric")]
        public string Display
        {
            get
            {
                // The getter normalizes the stored value: "0", "1" and "2" become "Alpha &
                // Numeric", "Alpha" and "Numeric", null or empty becomes "Alpha & Numeric", and
                // any other text is returned unchanged.
                if (!string.IsNullOrEmpty(_display))
                {
                    if (_display == "0")
                        _display = "Alpha & Numeric";
                    else if (_display == "1")
                        _display = "Alpha";
                    else if (_display == "2")
                        _display = "Numeric";
                }
                else
                {
                    _display = "Alpha & Numeric";
                }
                return _display;
            }
            set
            {
                _display = value;
            }
        }

        /// <summary>
        /// Assign Reference based on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Runs after the base call so the stored network RefID is turned back into the network
            // object.
            AssignP25WANOnRefID();
        }

        private void ValidateP25Wan()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("SelectedP25Wan");

                ObservableCollection<ChildDataElementModel> lst = this.CurrentPersonalityModel.GetNetworks();
                // Only a non-empty network list is checked; a selection missing from it is passed
                // to RegisterEvent as the old value and then cleared. This clears the
                // SelectedP25Wan error but sets none.
                if (null != lst && lst.Count > 0 && !lst.Contains(_selectedP25Wan))
                {
                    RegisterEvent(null, _selectedP25Wan, ValidateP25Wan);
                    _selectedP25Wan = null;
                }
            }
        }

        /// <summary>
        /// Intial Business Rules.
        /// </summary>
        public override void RunBusinessRule()
        {
            ValidateLongName();
            ValidateUnitId();
            ValidateP25Wan();
            // Makes the next two ActionOnRadioChange calls skip their work.
            _count = 2;
        }

        /// <summary>
        /// Actions need to be taken when Radio is changed
        /// </summary>
        public override void ActionOnRadioChange()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Example: after RunBusinessRule the first call lowers _count to 1 and the second
                // to 0, so only the third reaches the Digital rule.
                if (_count == 0)
                {
                    if (!_allCall && _unitId == 0)
                    {
                        // Only entries that are not all-call and have unit ID 0 are changed;
                        // Digital becomes true on the RLN radio and false on any other.
                        this.Digital = (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RLN));
                    } 

                }
                else
                {
                    _count--;
                }
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this._display = "Alpha & Numeric";
            this._callName = "";
            this._longName = "";
            this._allCall = false;
            this._unitId = 0;
            this._p25Encrypted = false;

            // The radio check applies only if a personality is already attached; on other radios
            // _digital keeps its previous value.
            if (this.CurrentPersonalityModel != null && this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.RLN))
                {
                    this._digital = true;                    
                }
                
            }
            // Lets the next ActionOnRadioChange call apply its Digital rule straight away.
            _count = 0;
        }
    }
}
