/*
 * Models one individual call (ICALL/alias) entry inside a call set: call name, long name, unit ID,
 * flags, display mode and an optional P25 wide-area network. Most setters store the value and
 * immediately revalidate, and unit-ID validation runs across every sibling in the parent SetModel
 * through IndividualCallUtility. The network is linked two ways: the object is excluded from YAML
 * while its RefID is held in SelectedP25WanRef, and AssignReferenceOnID turns that ID back into an
 * object. Validation methods do nothing until CurrentPersonalityModel is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;
using System.Linq;
using System.Collections.ObjectModel;

namespace RPM2_Model
{
    public class IndividualCallModel : SetChildItemBase, IIndividualCall
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IndividualCallModel"/> class.
        /// </summary>
        public IndividualCallModel()
        {
            ElementName = "ICALL/Alias";
            SetDefaultValues();
        }
        #endregion

        #region Variables
        private string _callName;
        private string _longName;
        private bool _allCall;
        private bool _digital;
        private int _unitId;
        private bool _p25Encrypted;
        private string _display;
        private P25NetworkModel _selectedP25Wan;
        private int _selectedP25WanRef;
        #endregion

        #region Properties
        [CompareProperty("Call Name", 3)]
        [DefaultValue("")]
        [Field(FieldName = "Call Name", SupportedRadios = default(ErrorHandlingForRadios))]
        public string CallName
        {
            get { return _callName; }
            set
            {
                _callName = value;
                // The unit-ID rules read _callName as well (RaiseErrorForUnitID flags a non-empty
                // name paired with unit ID 0 and no all-call), so a name change can change the
                // unit-ID result.
                ValidateCallName();
                ValidateUnitId();
            }
        }

        [CompareProperty("Long Name", 4)]
        [DefaultValue("")]
        [Field(FieldName = "LongName", SupportedRadios = default(ErrorHandlingForRadios))]
        public string LongName
        {
            get { return _longName; }
            set
            {
                _longName = value;
                // Once a personality model is attached, ValidateLongName also uppercases _longName
                // in place, so reading LongName back can differ from what was assigned.
                ValidateLongName();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "WA Network", SupportedRadios = default(ErrorHandlingForRadios))]
        [CompareProperty("P25 WA Network", 10, true, "Name")]
        public P25NetworkModel SelectedP25Wan
        {
            get { return _selectedP25Wan; }
            set
            {
                // RegisterEvent is handed the incoming network, the outgoing one and
                // ValidateP25Wan before the field changes. The ref ID is then synced from the new
                // object, and the selection is checked against the personality's networks, which
                // may clear it again.
                RegisterEvent(value, _selectedP25Wan, ValidateP25Wan);
                _selectedP25Wan = value;
                AssignRefIdOnP25WAN();
                ValidateP25Wan();
            }
        }
        public int SelectedP25WanRef
        {
            get { return _selectedP25WanRef; }
            // Setting the ref ID resolves it to a network object immediately when a personality
            // model is present; otherwise only the number is kept until AssignReferenceOnID runs.
            set { _selectedP25WanRef = value; AssignP25WANOnRefID(); }
        }

        [CompareProperty("All Call", 8)]
        [DefaultValue(false)]
        public virtual bool Allcall
        {
            get { return _allCall; }
            set
            {
                _allCall = value;
                ValidateUnitId();
            }
        }

        [CompareProperty("Digital", 9)]
        public virtual bool Digital
        {
            get { return _digital; }
            // Digital affects both the unit-ID checks and the network selection, so both rerun.
            set { _digital = value; ValidateUnitId(); ValidateP25Wan(); }
        }

        [CompareProperty("Unit ID", 7)]
        [DefaultValue("0")]
        [Field(FieldName = "UnitId", SupportedRadios = default(ErrorHandlingForRadios))]
        public virtual int UnitId
        {
            get { return _unitId; }
            set { _unitId = value; ValidateUnitId(); }
        }

        [CompareProperty("P25 Encrypted", 11)]
        [DefaultValue(false)]
        [Field(FieldName = "P25Encrypted", SupportedRadios = default(ErrorHandlingForRadios))]
        public virtual bool P25Encrypted
        {
            get
            { return _p25Encrypted; }
            set
            {
                _p25Encrypted = value;
                ValidateUnitId();
            }
        }

        [CompareProperty("Display", 6)]
        [DefaultValue("Alpha & Numeric")]
        public string Display
        {
            get
            {
                // Legacy numeric codes are normalised and written back into _display: "0" becomes
                // "Alpha & Numeric", "1" becomes "Alpha" and "2" becomes "Numeric". Null or empty
                // also becomes "Alpha & Numeric". Any other text, such as "Alpha", is returned
                // unchanged.
                if (!string.IsNullOrEmpty(_display))
                {
                    if (_display == "0")
                    {
                        _display = "Alpha & Numeric";
                    }
                    else if (_display == "1")
                    {
                        _display = "Alpha";
                    }
                    else if (_display == "2")
                    {
                        _display = "Numeric";
                    }
                }
                else
                {
                    _display = "Alpha & Numeric";
                }

                return _display;
            }
            set { _display = value; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        bool IIndividualCall.IsDigitalEnabled { get; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        bool IIndividualCall.IsEncryptedEnabled { get; }

        [YamlSerialize(YamlSerializeMethod.Never)]
        bool IIndividualCall.IsDuplicate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Run business rule on the current page for feature rules
        /// It will call individual page and validate all control against some entities
        /// </summary>
        public override void RunBusinessRule()
        {
            // All four field checks rerun after the base rules. The long-name, call-name and
            // network checks each clear their own field's errors before setting new ones.
            base.RunBusinessRule();
            ValidateLongName();
            ValidateUnitId();
            ValidateCallName();
            ValidateP25Wan();
        }

        #region Regarding p25 wan
        private void AssignRefIdOnP25WAN()
        {
            // Keeps the ref ID in step with the object; no selection is stored as 0.
            _selectedP25WanRef = (_selectedP25Wan == null) ? 0 : _selectedP25Wan.RefID;
        }

        private void AssignP25WANOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                ObservableCollection<ChildDataElementModel> p25WanNetworks;
                // Without a P25WAN list in the personality no network can be resolved, so both the
                // object and the ref ID are cleared and no validation runs.
                if (!CurrentPersonalityModel.ListList.ContainsKey(ModelListType.P25WAN))
                {
                    _selectedP25Wan = null;
                    _selectedP25WanRef = 0;
                    return;
                }

                p25WanNetworks = CurrentPersonalityModel.GetNetworks();
                List<ChildDataElementModel> p25Networks;
                if (p25WanNetworks != null && p25WanNetworks.Count > 0)
                {
                    // Picks the first network whose RefID matches; with no match the object
                    // becomes null while _selectedP25WanRef keeps its value. Example: ref 3 with
                    // networks whose RefIDs are 1 and 3 selects the second network.
                    p25Networks = p25WanNetworks.Where(a => a.RefID == _selectedP25WanRef).ToList();
                    _selectedP25Wan = (p25Networks.Count() > 0) ? p25Networks[0] as P25NetworkModel : null;
                }
                else
                {
                    _selectedP25Wan = null;
                    _selectedP25WanRef = 0;
                }

                // The resolved network, or null, is passed to RegisterEvent with no previous
                // value, then the selection is validated.
                RegisterEvent(_selectedP25Wan, null, ValidateP25Wan);
                ValidateP25Wan();
            }
        }
        #endregion

        /// <summary>
        /// This method will be called after assignment of current personality model 
        /// to assign the Object of other entity in other feature model.
        /// For ex. if user selected P25 Wan then while assignment this method will be call to get the
        /// name of wan from current personality and fro the ref id
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Resolution needs CurrentPersonalityModel; without it AssignP25WANOnRefID does
            // nothing and the stored ref ID stays unresolved.
            AssignP25WANOnRefID();
        }


        /// <summary>
        /// This method is to validate individual call unit id towards the Address list IDs in WASL and ASL,
        ///  and pass a flag to determine whether to check in ICALL AND Alias set
        /// </summary>
        public void ValidateUnitId()
        {
            if (CurrentPersonalityModel != null)
            {
                // Revalidation of all siblings is skipped unless the personality requests error UI
                // updates; ValidateUnitIdForOpenPers makes the same call without this gate.
                if (CurrentPersonalityModel.isErrorUIUpdateNeeded)
                {
                    // Passes every entry of the parent list, cast to IIndividualCall, plus the
                    // global-page flag. ParentModel must be a SetModel whose entries all implement
                    // IIndividualCall, or the cast fails.
                    IndividualCallUtility.ValidateUnitID((ParentModel as SetModel).ListOfChannelOrGroup.Cast<IIndividualCall>().ToList(),
                        CurrentPersonalityModel.IsGlobalPage
                        );
                }
            }
        }

        /// <summary>
        /// This method is to validate individual call unit id towards the Address list IDs in WASL and ASL,
        ///  and pass a flag to determine whether to check in ICALL AND Alias set
        /// </summary>
        public void ValidateUnitIdForOpenPers()
        {
            if (CurrentPersonalityModel != null)
            {
                IndividualCallUtility.ValidateUnitID((ParentModel as SetModel).ListOfChannelOrGroup.Cast<IIndividualCall>().ToList(),
                    CurrentPersonalityModel.IsGlobalPage
                    );
            }
        }

        /// <summary>
        /// Implementation of IIndividualCall interface method.
        /// This method will be used to call from Individual Call manager to update UI with error messages for invalid 
        /// Unit ID for any changes made on valid Unit ID in ICALL set.
        /// </summary>
        /// <param name="raise">This property determine whether to show the error message associated with unit id or not. If TRUE then show the error message otherwise FALSE</param>
        void IIndividualCall.RaiseErrorForUnitID(bool raise, ErrorHandlingForRadios radio)
        {
            // Clears earlier UnitId errors and then applies two independent rules. The first sets
            // an out-of-range error (bounds 0 and UNIT_ID_MAX, skipped for all-call), or failing
            // that the warning when raise is true. The second sets an error for a named entry left
            // at unit ID 0 without all-call.
            RemoveError("UnitId", "");
            if (!BRule.ValidateUnitId(_unitId, 0, CommonFunctionalities.UNIT_ID_MAX) && !Allcall)
            {
                SetDataError("UnitId", string.Format(RPM2_Utilities.Translator.Translate.Translate("UnitIdToolTip").ToString()), "IndividualCallDetailedPageView");
            }
            else if (raise)
            {
                SetDataError("UnitId", string.Format(RPM2_Utilities.Translator.Translate.Translate("IndCallWarnMsg").ToString()), "IndividualCallDetailedPageView", radio);
            }
            // Example: CallName "A", UnitId 0, Allcall false and raise false. If 0 passes the
            // range check, only this call-name/unit-ID error is set.
            if (_callName != null && _callName != string.Empty && _unitId == 0 && _allCall != true)
            {
                SetDataError("UnitId", string.Format(RPM2_Utilities.Translator.Translate.Translate("CallNameUnitIdToolTip").ToString()), "IndividualCallDetailedPageView");
            }
        }

        private void ValidateCallName()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("CallName", "");
                // An unsupported-character error takes precedence; the NameLength check runs only
                // when the characters pass, so at most one CallName error is set.
                if (!RPM2_Utilities.CommonFunctionalities.ValidateSpecialCharacters(_callName))
                {
                    SetDataError("CallName", RPM2_Utilities.Translator.Translate.Translate("UnsupportedCharacters").ToString(), "CallName");
                }
                else if (_callName != null && _callName.Length > CommonFunctionalities.NameLength)
                {
                    SetDataError("CallName", RPM2_Utilities.Translator.Translate.Translate("ChannelNameLength").ToString(), "CallName");
                }
            }
        }

        private void ValidateLongName()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_longName != null)
                {
                    _longName = _longName.ToUpper();
                }
                RemoveError("LongName", "");
                // Null, empty or whitespace-only names skip both checks. Otherwise both checks can
                // fail independently and set two errors, for example a punctuation-only name
                // longer than LongNameLength.
                if (_longName != null && _longName.Length > 0 && !string.IsNullOrWhiteSpace(_longName))
                {
                    if (!CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                    {
                        SetDataError("LongName", string.Format(RPM2_Utilities.Translator.Translate.Translate("LongNameError").ToString()), "txtLongName");
                    }
                    if (_longName.Length > RPM2_Utilities.CommonFunctionalities.LongNameLength)
                    {
                        SetDataError("LongName", RPM2_Utilities.Translator.Translate.Translate("LongName").ToString(), "txtLongName");
                    }
                }
            }
        }

        private void ValidateP25Wan()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedP25Wan", "");
                // On the global page the selection is never dropped here.
                if (!CurrentPersonalityModel.IsGlobalPage)
                {
                    ObservableCollection<ChildDataElementModel> p25WanModels = CurrentPersonalityModel.GetNetworks();
                    // A selection not found in a non-empty network list is dropped, with
                    // RegisterEvent told the old network is leaving; the ref ID is left as is. A
                    // null or empty list leaves the selection untouched.
                    if (p25WanModels != null && p25WanModels.Count > 0 && !p25WanModels.Contains(_selectedP25Wan))
                    {
                        RegisterEvent(null, _selectedP25Wan, ValidateP25Wan);
                        _selectedP25Wan = null;
                    }
                }
            }
        }

        public override void ValidateChildItem()
        {
            if (CurrentPersonalityModel != null)
            {
                int intOrder = 0;
                // An unparsable Order leaves intOrder at 0.
                int.TryParse(Order, out intOrder);
                // Example: with a limit of 245, an Order of "246" raises SetMaxCallItem. The
                // ListOfError lookup keeps a second Order error from being added for this entry.
                if (intOrder > (ParentModel as SetModel).MaxChannelOrGroupCount)
                {
                    if (!CurrentPersonalityModel.ListOfError.ContainsKey(this) || !CurrentPersonalityModel.ListOfError[this].Any(a => a.PropertyName == "Order"))
                    {
                        SetDataError("Order", RPM2_Utilities.Translator.Translate.Translate("SetMaxCallItem").ToString(), "Order");
                    }
                }
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _display = "Alpha & Numeric";
            // Digital defaults to true only for FlexIINonTrunked radios, and only when the
            // synopsis and active radio are available; otherwise only the display default is
            // applied.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.FlexIINonTrunked
                    )
                {
                    _digital = true;
                }
                
            }
        }
        public override void ActionOnRadioChange()
        {
            // Only entries still at unit ID 0 are switched. Digital is set through the property,
            // so unit-ID and network validation rerun.
            if (_unitId == 0)
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.FlexIINonTrunked
                    || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.EDACSDirectTrunked)
                {
                    Digital = true;
                }
            }
        }

        /// <summary>
        /// Additional string is use to show after context name in error fix panel. 
        /// It should not show for global items.
        /// </summary>
        /// <returns>
        /// return string to show in error fix panel
        /// </returns>
        public override string GetAdditionalString()
        {
            int maxValuePart1;
            string retStr = "";
            // EDACSDirectTrunked and XL-type radios, and the global page, number calls from the
            // start of the list. Other radios offset the number by SelectedIndividualCallNumber
            // from the programmable options, or by 10 when those options are absent.
            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.EDACSDirectTrunked
                      || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                        )
            {
                maxValuePart1 = 0;
            }
            else
            {
                ProgrammableIndividualCallOptionsModel temp =
                    CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.PROGRAMMABLEINDIVIDUALCALLMODEL);
                if (!CurrentPersonalityModel.IsGlobalPage)
                {
                    if (temp != null)
                    {
                        maxValuePart1 = Convert.ToInt32(temp.SelectedIndividualCallNumber);
                    }
                    else
                    {
                        maxValuePart1 = 10;
                    }
                }
                else
                {
                    maxValuePart1 = 0;
                }
            }
            // Example: offset 10, this entry at index 2 and CallName "BASE" gives 2 + 10 + 1 = 13,
            // producing " for Call 013 - Call Name = 'BASE'". With offset 0, the first entry reads
            // "001".
            retStr = " for Call " + (((ParentModel as IndividualCallSetModel).ListOfChannelOrGroup.IndexOf(this) + maxValuePart1) + 1).ToString("000");
            if (!string.IsNullOrEmpty(CallName))
            {
                retStr += " - Call Name = '" + CallName + "'";
            }

            return retStr;
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                // Asks the personality to refresh the error-panel details for this entry, whose
                // context string depends on its name and list position.
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
        #endregion

        public void ValidateUnitOrder()
        {
            // Only reruns ValidateUnitId, with the same error-UI gate.
            ValidateUnitId();
        }
    }
}
