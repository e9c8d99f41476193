/*
 * Edits the override identifiers of one system, named at construction: unit, MDC, P25 trunk, BeOn
 * home, EDACS and EDACS IP ids, WACN, system id, RSI, user name and password, plus flags and error
 * messages for the view. Most id setters trim their input, MDCID also strips hex prefixes, and the
 * two EDACS ids are range-checked with errors recorded through the ErrorModelBase field-error
 * methods. SetPrevious snapshots nine values and RestorePrevious writes them back. SetPrevious
 * therefore has to run before editing starts, or a restore writes nulls.
 */
#region "USING"
using static RPM2_Utilities.Translator;
using System;
using System.Globalization;
using System.Reflection;
#endregion

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public partial class OverrideLID : ErrorModelBase
    {
        #region Private Fields
        string _systemName;
        string _unitID;
        string _mDCID;
        string _p25TrunkUnitID;
        string _wacn;
        string _systemID;
        string _edacsLID;
        string _edacsIpLID;
        string _individualRSI;
        string _userName;
        string _password;
        /// <summary>
        /// Snapshot filled by SetPrevious and read back by RestorePrevious; WACN, SystemID and
        /// SystemName have no snapshot.
        /// </summary>
        string _unitIDPrev;
        string _mDCIDPrev;
        string _edacsLIDPrev;
        string _edacsIpLIDPrev;
        string _beonHomeUnitIDPrev;
        string _p25TrunkUnitIDPrev;
        string _individualRSIPrev;
        string _userNamePrev;
        string _passwordPrev;
        /// <summary>
        /// Raised only while the constructor assigns its initial values, and lowered right after.
        /// </summary>
        bool _validationflag = false; // use this variable for validation 
        bool _enableP25TrunkUnitID;
        bool _enableBeOnHomeUnitID;
        bool _hasUnitIDError;
        string _homeUnitIdErrMsg;
        string _edacsLIDErrMsg;
        string _edacsIpLIDErrMsg;
        bool _enableIndividualRSI;
        string _beOnHomeUnitID;
        #endregion

        /// <summary>
        /// The constructor goes through the setters, so SystemName and HasUnitIDError raise their
        /// notifications as they are set.
        /// </summary>
        public OverrideLID(string systemName)
        {
            try
            {
                _validationflag = true;
                SystemName=systemName;
                HasUnitIDError = false;
                _validationflag = false;
            }
            catch
            {
                // On any failure the instance is disposed, then the same exception is rethrown
                // with its stack trace intact, so construction still fails for the caller.
                Dispose(true);
                throw;
            }
        }

        #region "GOVERNOR"
        /// <summary>
        /// Copies the nine editable values into the Prev fields. WACN, SystemID, SystemName, the
        /// enable flags and the error messages are not captured, so a later restore leaves them as
        /// edited.
        /// </summary>
        public void SetPrevious()
        {
            _mDCIDPrev = _mDCID;
            _unitIDPrev = _unitID;
            _edacsLIDPrev = _edacsLID;
            _edacsIpLIDPrev = _edacsIpLID;
            _beonHomeUnitIDPrev = _beOnHomeUnitID;
            _p25TrunkUnitIDPrev = _p25TrunkUnitID;
            _individualRSIPrev = _individualRSI;
            _userNamePrev = _userName;
            _passwordPrev = _password;
        }

        /// <summary>
        /// MDCID, EdacsLID, EdacsIpLID, IndividualRSIValue, UserName and Password go back through
        /// their setters. This reruns normalization and range checks and raises notifications.
        /// UnitID, BeOnHomeUnitID and P25TrunkUnitID are written to their fields directly, without
        /// notification.
        /// </summary>
        public void RestorePrevious()
        {
            MDCID = _mDCIDPrev;
            // Because these three skip their setters, views bound to UnitID, BeOnHomeUnitID and
            // P25TrunkUnitID keep showing the edited text until something else notifies.
            _unitID = _unitIDPrev;
            // Going through the setter clears the old EDACS error and rechecks the restored value,
            // so the error state matches it again.
            EdacsLID = _edacsLIDPrev;
            EdacsIpLID = _edacsIpLIDPrev;
            _beOnHomeUnitID = _beonHomeUnitIDPrev;
            _p25TrunkUnitID = _p25TrunkUnitIDPrev;
            IndividualRSIValue = _individualRSIPrev;
            UserName = _userNamePrev;
            Password = _passwordPrev;
        }
        #endregion



        #region "Common Properties"
        public string SystemName
        {
            get
            {
                return _systemName;
            }
            set
            {
                _systemName = value;
                NotifyOfPropertyChange("SystemName");
            }
        }
        /// <summary>
        /// UnitID, P25TrunkUnitID and BeOnHomeUnitID store values unchanged, without trimming or
        /// range checks.
        /// </summary>
        public string UnitID
        {
            get { 
                return _unitID;                 
            }            
            set { _unitID = value; NotifyOfPropertyChange("UnitID"); }
        }

        public string P25TrunkUnitID
        {
            get { 
                return _p25TrunkUnitID;           
            }            
            set { _p25TrunkUnitID = value; NotifyOfPropertyChange("P25TrunkUnitID"); }
        }

        public string BeOnHomeUnitID
        {
            get {
                return _beOnHomeUnitID;             
            }            
            set { _beOnHomeUnitID = value; NotifyOfPropertyChange("BeOnHomeUnitID"); }
        }

        /// <summary>
        /// Strips the hex prefix and keeps only the first id
        /// e.g.
        /// 0x000000026
        /// 0x000000026/0x000000026
        /// </summary>
        public string MDCID
        {
            get
            {
                return _mDCID;
            }
            set
            {
                // Null and empty values are stored unchanged, skipping all parsing.
                if (!String.IsNullOrEmpty(value))
                {
                    //handle string "0x000000026"
                    if (value.Contains("0x") && !value.Contains("/"))
                    {
                        // Replace removes every "0x", so "0x1A" becomes "1A"; a value with only
                        // "x", such as "x1A", is left as it is here.
                        value = value.Replace("0x", "");
                    }

                    //handle string "0x000000026/x000000026"
                    if (value.Contains("/"))
                    {
                        // The part before the first "/" is split on "x", and the second piece is
                        // kept. For example, "0x000000026/x000000026" gives "000000026". If that
                        // first part has no "x", it is kept whole.
                        value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        value = value.Substring(value.IndexOf('x') + 1);
                    }

                    // Trimming comes last, so padding around the kept part goes away: " 0x26 /
                    // 0x27" splits to " 0x26 ", is cut after the x to "26 ", and ends as "26".
                    value = value.Trim();
                }

                _mDCID = value;
                NotifyOfPropertyChange("MDCID");
            }
        }

        /// <summary>
        /// display MDCID decimal to the user
        /// </summary>
        public string MDCIDDec 
        {
            get
            {
                uint uintMDCD = 0;
                // The stored id is read as hexadecimal and shown in decimal, so "1A" gives "26".
                // Null, non-hex text or a value above uint.MaxValue fails the parse and leaves 0,
                // so the view shows "0".
                uint.TryParse(_mDCID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uintMDCD);
                 return uintMDCD.ToString();
            } 
         }
        
        /// <summary>
        /// wacn on ui
        /// </summary>
        public string WACN
        {
            get
            {
                return _wacn;
            }
            set
            {
                // Surrounding spaces are trimmed, and null and empty are stored unchanged;
                // SystemID and IndividualRSIValue follow the same pattern.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }
                _wacn = value;
                NotifyOfPropertyChange("WACN");
            }
        }

        public string SystemID
        {
            get
            {
                return _systemID;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }
                _systemID = value;
                NotifyOfPropertyChange("SystemID");
            }
        }

        public string EdacsLID
        {
            get
            {
                return _edacsLID;
            }
            set
            {
                // Clearing the old error first means a value that is now valid or empty leaves no
                // stale error behind.
                RemoveFieldDataError("EdacsLID");

                // The message is set on every assignment, valid or not; the recorded field error
                // is what marks an actual failure.
                EdacsLIDErrMsg = Translate.Translate("edacsmaximumvalidrange").ToString();
                _edacsLID = value;
                // The stored value is read back through the getter. Empty input skips the check;
                // otherwise it goes to bRule.ValidateRange with bounds 0 and 16382, and a false
                // result records the error.
                if (!string.IsNullOrEmpty(EdacsLID) && !bRule.ValidateRange(EdacsLID, 0, 16382))
                {
                    SetFieldDataError("EdacsLID", Translate.Translate("edacsmaximumvalidrange").ToString());
                }

                NotifyOfPropertyChange("EdacsLID");
            }
        }

        public string EdacsIpLID
        {
            get
            {
                return _edacsIpLID;
            }
            set
            {
                RemoveFieldDataError("EdacsIpLID");

                EdacsIpLIDErrMsg = Translate.Translate("edacsipmaximumvalidrange").ToString();
                _edacsIpLID = value;
                // Same sequence as EdacsLID, with the upper bound 1048575 instead of 16382.
                if (!string.IsNullOrEmpty(EdacsIpLID) && !bRule.ValidateRange(EdacsIpLID, 0, 1048575))
                {
                    SetFieldDataError("EdacsIpLID",Translate.Translate("edacsipmaximumvalidrange").ToString());
                }

                NotifyOfPropertyChange("EdacsIpLID");
            }
        }
        public bool EnableP25TrunkUnitID
        {
            get { return _enableP25TrunkUnitID; }
            set
            {
                _enableP25TrunkUnitID = value;
                NotifyOfPropertyChange("EnableP25TrunkUnitID");
            }
        }

        public bool EnableBeOnHomeUnitID
        {
            get { return _enableBeOnHomeUnitID; }
            set
            {
                _enableBeOnHomeUnitID = value;
                NotifyOfPropertyChange("EnableBeOnHomeUnitID");
            }
        }

        /// <summary>
        /// The constructor starts it at false.
        /// </summary>
        public bool HasUnitIDError
        {
            get { return _hasUnitIDError; }
            set
            {
                _hasUnitIDError = value;
                NotifyOfPropertyChange("HasUnitIDError");
            }
        }

        public string HomeUnitIdErrMsg
        {
            get { return _homeUnitIdErrMsg; }
            set
            {
                _homeUnitIdErrMsg = value;
                NotifyOfPropertyChange("HomeUnitIdErrMsg");
            }
        }

        public string EdacsLIDErrMsg
        {
            get { return _edacsLIDErrMsg; }
            set
            {
                _edacsLIDErrMsg = value;
                NotifyOfPropertyChange("EdacsLIDErrMsg");
            }
        }

        public string EdacsIpLIDErrMsg
        {
            get { return _edacsIpLIDErrMsg; }
            set
            {
                _edacsIpLIDErrMsg = value; 
                NotifyOfPropertyChange("EdacsIpLIDErrMsg");
            }
        }



        public string IndividualRSIValue
        {
            get
            {
                return _individualRSI;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }
                _individualRSI = value;
                NotifyOfPropertyChange("IndividualRSIValue");
            }
        }
        public bool EnableIndividualRSI
        {
            get { return _enableIndividualRSI; }
            set 
            {
                _enableIndividualRSI = value; 
                NotifyOfPropertyChange("EnableIndividualRSI");
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                // Unlike the id setters, user name and password are stored exactly as given, with
                // no trimming.
                _userName = value;
                NotifyOfPropertyChange("UserName");
            }
        }
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                NotifyOfPropertyChange("Password");
            }
        }

        #endregion
    }
}
