/*
 * Declares the bindable properties of the override page. The Accept All entry setters store into
 * shared static fields and range-check the text. They set or clear the field error and the
 * matching _bool error flag, and reset that family's status flag. The IP octet and GSTAR setters
 * turn empty input into "0" and delegate to the validation helpers. InComplete and IPAddrHasErrors
 * compute their answers from the current flags and octets on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;
using RPM2_Model;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    public partial class OverrideViewModel
    {
        #region Validation Related Code

        /// <summary>
        /// don't serialize because this is evaluated based on other properties
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public  bool InComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Computed on every read from the ten _bool error flags; any one of them being
                // true makes the page incomplete.
                return ((_boolConvmdcid || _boolp25mdcid || _boolp25unitid || _boolp25trnkunitid || _boolipaddr ||
                    _booledacsLID || _booledacsIpLID) || _boolbeonhomeunitid || _boolgstarid || _boolindividualRSI);
            }
        }

        /// <summary>
        /// Stores whether the inherited _errors dictionary holds any field error in _inComplete. It
        /// then raises the InComplete notification so bindings re-read the getter, which works from
        /// the _bool flags.
        /// </summary>
        public void CheckInComplete()
        {
            Dictionary<string, string> errors = _errors;
            _inComplete = (null != errors) && errors.Count > 0;

            this.NotifyOfPropertyChange("InComplete");
        }
        
        public bool ValidateInComplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _validateInComplete; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _validateInComplete = value;
                this.NotifyOfPropertyChange("ValidateInComplete");
            }
        }
        #endregion

        #region Properties

        public string PersonalityName
        {
            get { return _personalityName; }
            set { _personalityName = value; 
            NotifyOfPropertyChange("PersonalityName");
            }
        }     
        /// <summary>
        /// Gets or sets the be on home unit ID.
        /// </summary>
        /// <value>
        /// The be on home unit ID.
        /// </value>
        public string BeOnHomeUnitID
        {
            get { return _beOnHomeUnitID; }
            set
            {
                // The previous error is removed before the new value is stored, so every
                // assignment starts clean.
                RemoveFieldDataError("BeOnHomeUnitID");
                // Stored in the static field, so the typed value is shared with every instance and
                // is what BeOnHomeUnitIdApplyToAll copies.
                _beOnHomeUnitID = value;
                _boolbeonhomeunitid = false;
                if (!string.IsNullOrEmpty(_beOnHomeUnitID))
                {
                    // The range is 0 to CommonFunctionalities.UNIT_ID_MAX. Out-of-range text sets
                    // the error and _boolbeonhomeunitid, which ClickBack later overwrites with the
                    // result of the row check.
                    if (
                        !bRule.ValidateRange(_beOnHomeUnitID, 0, CommonFunctionalities.UNIT_ID_MAX))
                    {
                        SetFieldDataError("BeOnHomeUnitID", RPM2_Utilities.Translator.Translate.Translate("HomeUnitIdValidRangeErr").ToString());
                        _boolbeonhomeunitid = true;
                    }
                    // Any non-empty entry resets the BeOn status until BeOnHomeUnitIdApplyToAll
                    // sets it true again.
                    BeOnHomeUnitIDStatus = false;
                }
                this.NotifyOfPropertyChange("BeOnHomeUnitID");
                // EnableBeOnHomeUnitIdDATA depends on this field being non-empty, so it is
                // announced too.
                this.NotifyOfPropertyChange("EnableBeOnHomeUnitIdDATA");
            }
        }

        public string P25ConvUnitID
        {
            get { return _p25ConvUnitID; }
            set
            {
                RemoveFieldDataError("P25ConvUnitID");
                _p25ConvUnitID = value;
                _boolp25unitid = false;
                if (!string.IsNullOrEmpty(_p25ConvUnitID))
                {
                    // Range 0 to 9999999, the same bound ValidateP25ConvUnitID uses for rows.
                    if (
                        !bRule.ValidateRange(_p25ConvUnitID, 0, 9999999))
                    {
                        SetFieldDataError("P25ConvUnitID", RPM2_Utilities.Translator.Translate.Translate("UnitIdValidRange").ToString());
                        _boolp25unitid = true;
                    }
                    P25ConvUnitIDStatus = false;
                }
                this.NotifyOfPropertyChange("P25ConvUnitID");
                this.NotifyOfPropertyChange("EnableP25ConvUnitIdATA");
            }
        }

        public string P25TrunkUnitID
        {
            get { return _p25TrunkUnitID; }
            set
            {
                RemoveFieldDataError("P25TrunkUnitID");
                _p25TrunkUnitID = value;
                _boolp25trnkunitid = false;
                if (!string.IsNullOrEmpty(_p25TrunkUnitID))
                {
                    // Range 0 to UNIT_ID_MAX, with the same message key as the BeOn field.
                    if (
                        !bRule.ValidateRange(_p25TrunkUnitID, 0, CommonFunctionalities.UNIT_ID_MAX))
                    {
                        SetFieldDataError("P25TrunkUnitID", RPM2_Utilities.Translator.Translate.Translate("HomeUnitIdValidRangeErr").ToString());
                        _boolp25trnkunitid = true;
                    }
                    P25TrunkUnitIDStatus = false;
                }
                NotifyOfPropertyChange("P25TrunkUnitID");
                NotifyOfPropertyChange("EnableP25TrunkUnitIdATA");
            }
        }

        public string EdacsLID
        {
            get { return _edacsLID; }
            set
            {
                RemoveFieldDataError("EdacsLID");
                _edacsLID = value;
                _booledacsLID = false;
                
                // Reads back through the getter, which returns the value just stored; the range is
                // 0 to 16382.
                if (!string.IsNullOrEmpty(EdacsLID))
                {
                    if (
                        !bRule.ValidateRange(EdacsLID, 0, 16382))
                    {
                        SetFieldDataError("EdacsLID", RPM2_Utilities.Translator.Translate.Translate("OverrideEdacsLID").ToString());
                        _booledacsLID = true;
                    }
                    EdacsLIDStatus = false;
                }
                NotifyOfPropertyChange("EdacsLID");
                NotifyOfPropertyChange("EnableEdacsLID");
            }
        }

        public string EdacsIpLID
        {
            get { return _edacsIpLID; }
            set
            {
                RemoveFieldDataError("EdacsIpLID");
                _edacsIpLID = value;
                _booledacsIpLID = false;
                
                if (!string.IsNullOrEmpty(EdacsIpLID))
                {
                    // Range 0 to 1048575.
                    if (
                        !bRule.ValidateRange(EdacsIpLID, 0, 1048575))
                    {
                        SetFieldDataError("EdacsIpLID", RPM2_Utilities.Translator.Translate.Translate("OverrideEdacsIpLID").ToString());
                        _booledacsIpLID = true;
                    }
                    EdacsIpLIDStatus = false;
                }
                NotifyOfPropertyChange("EdacsIpLID");
                NotifyOfPropertyChange("EnableEdacsIpLID");
            }
        }

        public string ConvMDCID
        {
            get
            {
                // Reports "0" for null or empty. ClickBack relies on this when it tests for "0".
                if (string.IsNullOrEmpty(_convMDCID))
                {
                    return "0";
                }
                return _convMDCID;
            }
            set
            {
                // Stored first, because ConvMDCIDDec below reads _convMDCID.
                _convMDCID = value;
                _boolConvmdcid = false;
                RemoveFieldDataError("ConvMDCID");
                // The range check uses the decimal conversion of the hex text. Non-empty text that
                // does not parse as hex is flagged as out of range.
                if (!string.IsNullOrEmpty(ConvMDCIDDec))
                {
                    uint parsedConvMDCID;
                    if ((!string.IsNullOrEmpty(_convMDCID) &&
                         !uint.TryParse(_convMDCID, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out parsedConvMDCID)) ||
                        !bRule.ValidateRange(ConvMDCIDDec, 0, 61439))
                    {
                        SetFieldDataError("ConvMDCID",
                                          RPM2_Utilities.Translator.Translate.Translate("MDCidRange").ToString());
                        _boolConvmdcid = true;
                    }
                    // ConvMDCIDDec never returns an empty string, so this branch runs for every
                    // assignment and the status is reset even when the field is cleared.
                    // ConvMDCIDApplyToAll sets the status true only after clearing the field.
                    ConvMDCIDStatus = false;
                }
                NotifyOfPropertyChange("ConvMDCID");
                NotifyOfPropertyChange("EnableConvMDCIdATA");
            }
        }

        public string ConvMDCIDDec
        {
            get
            {
                // Parses the stored text as hex with CurrentUICulture, and a failed parse leaves
                // 0. So "1A" gives "26", while null, empty or "G1" give "0".
                uint result = 0;
                uint.TryParse(_convMDCID, System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.CurrentUICulture, out result);
                return result.ToString();
              
            }
        }
        public string P25ConvMDCID
        {
            get
            {
                if (string.IsNullOrEmpty(_p25ConvMDCID))
                {
                    return "0";
                }
                return _p25ConvMDCID;
            }
            set
            {
                RemoveFieldDataError("P25ConvMDCID");
                _p25ConvMDCID = value;
                _boolp25mdcid = false;
                // Same checks as ConvMDCID. Text that is not hex, or whose value is over 61439,
                // sets MDCidRange and _boolp25mdcid. The status reset runs for every assignment
                // because P25ConvMDCIDDec is never empty.
                if (!string.IsNullOrEmpty(P25ConvMDCIDDec))
                {
                    uint parsedP25ConvMDCID;
                    if ((!string.IsNullOrEmpty(_p25ConvMDCID) &&
                         !uint.TryParse(_p25ConvMDCID, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentUICulture, out parsedP25ConvMDCID)) ||
                        !bRule.ValidateRange(P25ConvMDCIDDec, 0, 61439))
                    {
                        SetFieldDataError("P25ConvMDCID",
                                          RPM2_Utilities.Translator.Translate.Translate("MDCidRange").ToString());
                        _boolp25mdcid = true;
                    }
                    P25ConvMDCIDStatus = false;
                }
                NotifyOfPropertyChange("P25ConvMDCID");
                NotifyOfPropertyChange("EnableP25ConvMDCIdATA");
            }
        }

        public string P25ConvMDCIDDec
        {
            get
            {
                // Same hex parse as ConvMDCIDDec, so an unparsable or empty field yields "0".
                uint result = 0;
                uint.TryParse(_p25ConvMDCID, System.Globalization.NumberStyles.HexNumber,
                              System.Globalization.CultureInfo.CurrentUICulture, out result);     
                return result.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the ip addr0.
        /// </summary>
        /// <value>
        /// The ip addr0.
        /// </value>
        public string IPAddr0
        {
            get
            {              
                return _radioIPAddr[0];
            }
            set
            {
                // Empty input is stored as "0", so an octet is never empty after passing through a
                // setter.
                if (string.IsNullOrEmpty(value))
                    value = "0"; //default value
                // Written into the shared static array, so the octet changes for every instance.
                _radioIPAddr[0] = value;

                // ValidateIPAddr0 refreshes the field error and raises IPAddr0's own notification.
                // IPAddrHasErrors is announced separately because it depends on all four octets.
                ValidateIPAddr0();
                NotifyOfPropertyChange("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// Gets or sets the ip addr1.
        /// </summary>
        /// <value>
        /// The ip addr1.
        /// </value>
        public string IPAddr1
        {
            get 
            {                
                return _radioIPAddr[1]; 
            }
            set 
            {
                // Same flow as IPAddr0, for the second octet: empty becomes "0", then the octet is
                // validated and IPAddrHasErrors is announced.
                if (string.IsNullOrEmpty(value))
                    value = "0"; //default value
                _radioIPAddr[1] = value;
                
                ValidateIPAddr1();
                NotifyOfPropertyChange("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// Gets or sets the ip addr2.
        /// </summary>
        /// <value>
        /// The ip addr2.
        /// </value>
        public string IPAddr2
        {
            get { return _radioIPAddr[2]; }

            set 
            {
                if (string.IsNullOrEmpty(value))
                    value = "0"; //default value;
                _radioIPAddr[2] = value;
                
                ValidateIPAddr2();
                NotifyOfPropertyChange("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// Gets or sets the ip addr3.
        /// </summary>
        /// <value>
        /// The ip addr3.
        /// </value>
        public string IPAddr3
        {
            get { return _radioIPAddr[3]; }
            set 
            {
                if (string.IsNullOrEmpty(value))
                    value = "0"; //default value
                _radioIPAddr[3] = value;

                ValidateIPAddr3();
                NotifyOfPropertyChange("IPAddrHasErrors");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [ip addr has errors].
        /// </summary>
        /// <value>
        /// <c>true</c> if [ip addr has errors]; otherwise, <c>false</c>.
        /// </value>
        public bool IPAddrHasErrors
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {          
                // Reading this resets and may set _boolipaddr, so it also updates one of
                // InComplete's inputs.
                this._boolipaddr = false;
                for (var index = 0; index <= 3; index++)
                {
                    int octet;
                    // Empty octets pass. The uint cast turns negatives into large values, so "-1",
                    // "256" and "abc" all report an error while "0" through "255" pass. The first
                    // bad octet returns at once.
                    if (!string.IsNullOrEmpty(_radioIPAddr[index]) &&
                        (!int.TryParse(_radioIPAddr[index], out octet) || (uint)octet > 0x000000FF))
                    {
                        this._boolipaddr = true;
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is GSTARID visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is GSTARID visible; otherwise, <c>false</c>.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGSTARIDVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True only when a synopsis exists and its active radio ID equals one of the
                // listed Radios values; with no synopsis it is false.
                if (null != this.CurrentPersonalityModel.PersonalitySynopsisModel &&
                   ((this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     Convert.ToInt32(Radios.XG_15P)) ||
                    (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
                     Convert.ToInt32(Radios.ID_XG25M_Radio)) || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_25P))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75P))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_75PE))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA_25P))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA_15P))
                    || (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XA_75P))))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the GSTAR ID.
        /// </summary>
        /// <value>
        /// The GSTAR id.
        /// </value>
        public string GStarID
        {
            get
            {
                return _gStarId;
            }
            set
            {
                RemoveFieldDataError("GStarID");
                // Empty becomes "0". The value goes into the shared static field, and
                // ValidateGStarId then checks it against the current mode.
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }
                _gStarId = value;
                ValidateGStarId();
                NotifyOfPropertyChange("GStarID");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is standard GSTAR.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is standard GSTAR; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandardGStar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isStandardGStar;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Turning standard on clears extended; turning it off leaves extended alone.
                // IsExtendedGStar is announced only when standard is turned on.
                _isStandardGStar = value;
                if (_isStandardGStar)
                {
                    if (_isExtendedGStar)
                    {
                        _isExtendedGStar = false;
                    }
                    RaisePropertyChanged("IsExtendedGStar");
                }
                // Revalidates because the allowed range changes with the mode. For example, 20000
                // is valid in extended mode but becomes an error once standard is selected.
                ValidateGStarId();
                RaisePropertyChanged("IsStandardGStar");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is extended GSTAR.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is extended GSTAR; otherwise, <c>false</c>.
        /// </value>
        public bool IsExtendedGStar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isExtendedGStar;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Turning extended on clears standard; turning it off leaves standard alone, so
                // both modes can end up false.
                _isExtendedGStar = value;
                if (_isExtendedGStar)
                {
                    if (_isStandardGStar)
                    {
                        _isStandardGStar = false;
                    }
                    RaisePropertyChanged("IsStandardGStar");
                }
                ValidateGStarId();
                RaisePropertyChanged("IsExtendedGStar");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [GSTAR has error].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [GSTAR has error]; otherwise, <c>false</c>.
        /// </value>
        public bool GStarHasError
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isGStarHasError; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The assigned value is ignored. Assigning only reruns ValidateGStarId, which
                // decides the flag; the constructor uses this to validate the shared ID.
                ValidateGStarId();
            }
        }

        /// <summary>
        /// Gets or sets the GSTAR error text.
        /// </summary>
        /// <value>
        /// The GSTAR error text.
        /// </value>
        public string GStarErrorText
        {
            get { return _gStarErrorText; }
            // No change notification here; ValidateGStarId announces this property after writing
            // it.
            set { _gStarErrorText = value; }
        }

        /// <summary>
        /// Gets the GSTAR radio check tool tip.
        /// </summary>
        /// <value>
        /// The GSTAR radio check tool tip.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string GStarRadioCheckToolTip
        {
            get
            {
                // Built on each read from translated strings: a heading line, then the radio names
                // two to a line, separated by commas.
                return
                        RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_15P").ToString() + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString() + "\n" +
                    RPM2_Utilities.Translator.Translate.Translate("XG_25P").ToString() + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75P").ToString() + "\n" + RPM2_Utilities.Translator.Translate.Translate("XG_75PE").ToString() + ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();

            }
        }

        /// <summary>
        /// Gets or sets the individual RSI.
        /// </summary>
        /// <value>
        /// The individual RSI.
        /// </value>
        public string IndividualRSI
        {
            get { return _individualRSI; }
            // No range check here. ValidateMiscRSI checks this value at ClickBack when there are
            // no RSI rows. A non-empty value resets IndividualRSIStatus until IndivRSIApplyToAll
            // runs.
            set { _individualRSI = value;
            if (!string.IsNullOrEmpty(value))
            {
                IndividualRSIStatus = false;
            }
            NotifyOfPropertyChange("IndividualRSI");
            NotifyOfPropertyChange("EnableIndividualRSI");
            }
        }

        /// <summary>
        /// Gets or sets the ESN.
        /// </summary>
        /// <value>
        /// The ESN.
        /// </value>
        public string ESN
        {
            get
            {
                return _eSN;
            }
            set
            {
                _eSN = value;
                NotifyOfPropertyChange("ESN");
            }
        }

        /// <summary>
        /// Gets or sets the individual RSI data.
        /// </summary>
        /// <value>
        /// The individual RSI data.
        /// </value>
        public ObservableCollection<OverrideLID> IndividualRSIData
        {
            get { return _individualRSIData; }
            // Assigning through the property raises a notification. FillSystemsData writes the
            // backing fields of these collections directly and raises none.
            set { _individualRSIData = value; NotifyOfPropertyChange("IndividualRSIData"); }
        }

        /// <summary>
        /// Gets or sets the be on systems data.
        /// </summary>
        /// <value>
        /// The be on systems.
        /// </value>
        public ObservableCollection<OverrideLID> BeOnSystemsData
        {
            get { return _beOnSystemsData; }
            set { _beOnSystemsData = value; NotifyOfPropertyChange("BeOnSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the p25 conv systems data.
        /// </summary>
        /// <value>
        /// The p25 conv systems data.
        /// </value>
        public ObservableCollection<OverrideLID> P25ConvSystemsData
        {
            get { return _p25ConvSystemsData; }
            set { _p25ConvSystemsData = value; NotifyOfPropertyChange("P25ConvSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the p25 trunk systems data.
        /// </summary>
        /// <value>
        /// The p25 trunk systems data.
        /// </value>
        public ObservableCollection<OverrideLID> P25TrunkSystemsData
        {
            get { return _p25TrunkSystemsData; }
            set { _p25TrunkSystemsData = value; NotifyOfPropertyChange("P25TrunkSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the conv systems data.
        /// </summary>
        /// <value>
        /// The conv systems data.
        /// </value>
        public ObservableCollection<OverrideLID> ConvSystemsData
        {
            get { return _convSystemsData; }
            set { _convSystemsData = value; NotifyOfPropertyChange("ConvSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the edacs systems data.
        /// </summary>
        /// <value>
        /// The edacs systems data.
        /// </value>
        public ObservableCollection<OverrideLID> EdacsSystemsData
        {
            get { return _edacsSystemsData; }
            set { _edacsSystemsData = value; NotifyOfPropertyChange("EdacsSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the edacs ip systems data.
        /// </summary>
        /// <value>
        /// The edacs ip systems data.
        /// </value>
        public ObservableCollection<OverrideLID> EdacsIpSystemsData
        {
            get { return _edacsIpSystemsData; }
            set { _edacsIpSystemsData = value; NotifyOfPropertyChange("EdacsIpSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the MCPTT systems data.
        /// </summary>
        /// <value>
        /// The MCPTT systems data.
        /// </value>
        public ObservableCollection<OverrideLID> MCPTTSystemsData
        {
            get { return _mcpttSystemsData; }
            set { _mcpttSystemsData = value; NotifyOfPropertyChange("MCPTTSystemsData"); }
        }

        /// <summary>
        /// Gets or sets the current override LID.
        /// </summary>
        /// <value>
        /// The current override LID.
        /// </value>
        public OverrideLID SelectedOverrideLID
        {
            get { return _selectedOverrideLID; }
            set { _selectedOverrideLID = value; NotifyOfPropertyChange("SelectedOverrideLID"); }
        }



        /// <summary>
        /// Each Enable property is true while its Accept All field is non-empty, and is refreshed
        /// by that field's setter. The MDC ID ones read the field rather than the getter, so an
        /// empty MDC ID gives false even though its getter returns "0".
        /// </summary>
        public bool EnableP25ConvUnitIdATA
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_p25ConvUnitID); }
        }

        public bool EnableP25ConvMDCIdATA
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_p25ConvMDCID); }
        }

        public bool EnableP25TrunkUnitIdATA
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_p25TrunkUnitID); }
        }

        public bool EnableBeOnHomeUnitIdDATA
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_beOnHomeUnitID); }
        }

        public bool EnableEdacsLID
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_edacsLID); }
        }

        public bool EnableEdacsIpLID
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_edacsIpLID); }
        }

        public bool EnableConvMDCIdATA
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_convMDCID); }
        }

        public bool EnableIndividualRSI
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return !string.IsNullOrEmpty(_individualRSI); }
        }

        /// <summary>
        /// Set by FillSystemsData from the keystore OTAR flags.
        /// </summary>
        public bool IsEnableIndividualRSI
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isEnableIndividualRSI; }
            [param: MarshalAs(UnmanagedType.U1)]
            set 
            { 
                _isEnableIndividualRSI = value;
                NotifyOfPropertyChange("IsEnableIndividualRSI");
            }
        }

        /// <summary>
        /// The status properties raise their own notifications. SetStatusFlags derives their values
        /// from the rows.
        /// </summary>
        public bool BeOnHomeUnitIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _beOnHomeUnitIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _beOnHomeUnitIDStatus = value;
                NotifyOfPropertyChange("BeOnHomeUnitIDStatus");
            }
        }

        public bool P25ConvUnitIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _p25ConvUnitIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _p25ConvUnitIDStatus = value;
                NotifyOfPropertyChange("P25ConvUnitIDStatus");
            }
        }

        public bool P25TrunkUnitIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _p25TrunkUnitIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _p25TrunkUnitIDStatus = value;
                NotifyOfPropertyChange("P25TrunkUnitIDStatus");
            }
        }

        public bool EdacsLIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _edacsLIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _edacsLIDStatus = value;
                NotifyOfPropertyChange("EdacsLIDStatus");
            }
        }

        public bool EdacsIpLIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _edacsIpLIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _edacsIpLIDStatus = value;
                NotifyOfPropertyChange("EdacsIpLIDStatus");
            }
        }

        public bool ConvMDCIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _convMDCIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _convMDCIDStatus = value;
                NotifyOfPropertyChange("ConvMDCIDStatus");
            }
        }

        public bool P25ConvMDCIDStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _p25ConvMDCIDStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _p25ConvMDCIDStatus = value;
                NotifyOfPropertyChange("P25ConvMDCIDStatus");
            }
        }

        public bool IndividualRSIStatus
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _individualRSIStatus;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _individualRSIStatus = value;
                NotifyOfPropertyChange("IndividualRSIStatus");
            }
        }

        /// <summary> 
        /// Property to check the value enter in the override page or not 
        /// </summary> 
        public bool IsEnteredOverride
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _enteredFlag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Set true by the apply-to-all methods and false by the clear handlers, for the
                // page as a whole.
                _enteredFlag = value;
                NotifyOfPropertyChange("IsEnteredOverride");
            }
        }

        /// <summary> 
        /// Property to fetch the Override page Header Text 
        /// </summary> 
        public string OverridesText
        {
            // Built on each read from the translated OverideEnterStr text, " for " and
            // PersonalityName.
            get { return ((RPM2_Utilities.Translator.Translate.Translate("OverideEnterStr")).ToString() + " for " + PersonalityName ); }
        }

        /// <summary>
        /// Gets or sets the system list dictionary.
        /// </summary>
        /// <value>
        /// The system list dictionary.
        /// </value>
        public Dictionary<string, OverrideLID> SystemListDictionary
        {
            get { return _systemListDictionary; }
            set
            {
                // FillSystemsData clears and refills the existing dictionary, so this notification
                // is raised only when a caller replaces the dictionary.
                _systemListDictionary = value;
                NotifyOfPropertyChange("SystemListDictionary");
            }
        }
        #endregion

        #region Expander Propeties
        /// <summary>
        /// Plain expander state; setting these raises no change notification.
        /// </summary>
        public bool IsExpandedLid1
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid1; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid1 = value; }
        }
        public bool IsExpandedLid2
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid2; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid2 = value; }
        }
        public bool IsExpandedLid3
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid3; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid3 = value; }
        }
        public bool IsExpandedLid5
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid5; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid5 = value; }
        }
        public bool IsExpandedLid6
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid6; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid6 = value; }
        }
        public bool IsExpandedLid7
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isExpandedLid7; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isExpandedLid7 = value; }
        }

        #endregion
    }
}
