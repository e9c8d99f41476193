/*
 * Represents one programmable status icon slot, placed by its Order position, and checks the names
 * chosen for it against its sibling slots. Changing StatusName or StatusNameForMobile makes the
 * parent options model re-run its rules. That run re-validates every slot in the parent's lists,
 * so a duplicate error appears or clears on both slots involved. ValidateStatusName finds siblings
 * in the parent's TopDisplay or FrontDisplay list, chosen by IsTopDisplay. On XL mobile radios,
 * ValidateStatusNameForMobile checks against FrontDisplayForMobile. The validators record in isTop
 * which list they checked, and GetAdditionalString reads it to build its label.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class ProgrammableStatusIconsOptionModel : ChildDataElementModel
    {
        string _statusName;
        string _statusNameForMobile;
        bool _Istopdisplaylist;
        string _order;
        /// <summary>
        /// Written by the validation methods and read by GetAdditionalString, so the Top or Front
        /// label reflects whichever validator ran last.
        /// </summary>
        bool isTop;

        /// <summary>
        /// Constructor - Assigning element name that is used by Base Model for error logging relavent info
        /// </summary>
        public ProgrammableStatusIconsOptionModel()
        {
            ElementName = "Programmable Status Icons Options";
        }

        /// <summary>
        /// The slot's position within its display list, held as a string. Validators compare it as
        /// text to skip the slot itself and parse it as an integer for the position rule.
        /// </summary>
        [CompareProperty("Status Icon Position", 1, false, "", "", false)]
        public override string Order
        {
            get { return _order; }
            set { _order = value; }
        }

        [CompareProperty("Status Name", 2, false, "", "", false)]
        [Field(SupportedRadios = ErrorHandlingForRadios.XTL_5000_Original | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XL_Mobile, FieldName = "Status Name")]
        public string StatusName
        {
            get
            {
                return _statusName;
            }
            set
            {
                // The GPS antenna name is stored as NONE instead. The duplicate check skips NONE,
                // so several slots may carry it.
                if (value == "GPS ANTENNA DETACHED")
                {
                    value = "NONE";
                }
                _statusName = value;
                // Re-running the parent's rules re-validates all sibling slots, so the slot that
                // previously matched this name also gets its duplicate error set or removed.
                // Without a parent, only the value is stored.
                if (ParentModel != null)
                {
                    ParentModel.RunBusinessRule();
                }
            }
        }

        [CompareProperty("Status Name For Mobile", 2, false, "", "", false)]
        [Field(SupportedRadios = ErrorHandlingForRadios.XL_Mobile, FieldName = "Status Name For Mobile")]
        public string StatusNameForMobile
        {
            get
            {
                return _statusNameForMobile;
            }
            set
            {
                // Same substitution as in StatusName.
                if (value == "GPS ANTENNA DETACHED")
                {
                    value = "NONE";
                }
                _statusNameForMobile = value;
                if (ParentModel != null)
                {
                    ParentModel.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Excluded from YAML, so the value stays false unless the parent's TopDisplay setter sets
        /// it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        /// <summary>
        /// IsTopDisplay
        /// </summary>
        public bool IsTopDisplay
        {
            get { return _Istopdisplaylist; }
            set { _Istopdisplaylist = value; }
        }

        /// <summary>
        /// Business Rule validation implemented for the ProgrammableStatusIconsOptions Options Model
        /// </summary>
        public override void RunBusinessRule()
        {
            // Checks the general name first and then the mobile name. Each check removes only its
            // own property's error before re-checking.
            base.RunBusinessRule();
            ValidateStatusName();
            ValidateStatusNameForMobile();
        }

        /// <summary>
        /// ValidateStatusName
        /// </summary>
        public void ValidateStatusName()
        {
            // Without a personality the check is skipped and any existing StatusName error is
            // kept.
            if (CurrentPersonalityModel != null)
            {
                // Clearing first lets a resolved duplicate disappear. Each run then rebuilds the
                // error from the current state of the siblings.
                RemoveError("StatusName");
                bool isDuplicate = false;
                if (StatusName != "NONE")
                {
                    if (IsTopDisplay)
                    {
                        isTop = true;
                        List<ProgrammableStatusIconsOptionModel> chilListStatus = (ParentModel as ProgrammableStatusIconsOptionsModel).TopDisplay.Cast<ProgrammableStatusIconsOptionModel>().ToList();

                        for (int i = 0; i < chilListStatus.Count; i++)
                        {
                            // A slot is a duplicate when another slot in the same list, with a
                            // different Order, holds the same name. For example, positions "2" and
                            // "5" both named EMERGENCY each get the error when validated. Slots
                            // that share one Order are not compared with each other.
                            if (chilListStatus[i].Order != Order && this.StatusName == chilListStatus[i].StatusName)
                            {

                                SetDataError("StatusName", string.Format(Translate.Translate("IdDupIconmsg").ToString()), "StatusGrid", ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XTL_5000_Original | ErrorHandlingForRadios.XTL_5000_PHC);

                                isDuplicate = true;
                            }
                        }

                        // Top display slots stop here, so the position rule in
                        // ValidateGPSAntennaDetached applies only to front display slots.
                        return;
                    }
                    else
                    {
                        isTop = false;
                        // Front display slots compare only against FrontDisplay and report to
                        // MessageGrid instead of StatusGrid.
                        List<ProgrammableStatusIconsOptionModel> chilList = (ParentModel as ProgrammableStatusIconsOptionsModel).FrontDisplay.Cast<ProgrammableStatusIconsOptionModel>().ToList();
                        for (int i = 0; i < chilList.Count; i++)
                        {
                            if (chilList[i].Order != Order && this.StatusName == chilList[i].StatusName)
                            {

                                SetDataError("StatusName", string.Format(Translate.Translate("IdDupIconmsg").ToString()), "MessageGrid", ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XTL_5000_PHC);
                                isDuplicate = true;
                            }
                        }


                    }
                    // The position rule runs only when no duplicate was found, because
                    // ValidateGPSAntennaDetached starts by removing the StatusName error and would
                    // erase the duplicate message.
                    if (!isDuplicate)
                    {
                        ValidateGPSAntennaDetached();
                    }
                }
            }
        }

        #region Validation for Status Name for mobile
        /// <summary>
        /// ValidateStatusNameForMobile
        /// </summary>
        public void ValidateStatusNameForMobile()
        {
            // Only XL mobile radios validate the mobile name. For other radios, or when the
            // personality or its synopsis is missing, the existing StatusNameForMobile error stays
            // as it is.
            if (CurrentPersonalityModel != null)
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel != null)
                {
                    if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                RemoveError("StatusNameForMobile");
                bool isDuplicate = false;
                // Sets the label to Front Display, overwriting the value ValidateStatusName chose
                // earlier in the same RunBusinessRule.
                isTop = false;
                if (this.StatusNameForMobile != "NONE")
                {
                    List<ProgrammableStatusIconsOptionModel> chilList = (ParentModel as ProgrammableStatusIconsOptionsModel).FrontDisplayForMobile.Cast<ProgrammableStatusIconsOptionModel>().ToList();
                    for (int i = 0; i < chilList.Count; i++)
                    {
                        if (chilList[i].Order != Order && this.StatusNameForMobile == chilList[i].StatusNameForMobile)
                        {

                            SetDataError("StatusNameForMobile", string.Format(Translate.Translate("IdDupIconmsg").ToString()), "MessageGridMobile", ErrorHandlingForRadios.XL_Mobile);
                            isDuplicate = true;
                        }
                    }

                    // As in ValidateStatusName, the type check runs only when there is no
                    // duplicate, because it clears the StatusNameForMobile error first.
                    if (!isDuplicate)
                    {
                        ValidateStatusNameAgainstMobileType();
                    }
                }
            }
                }
            }
        }

        /// <summary>
        /// Rejects three names for the mobile front display, inserting the name into the translated
        /// message's format placeholder. Any other name leaves the property without an error.
        /// </summary>
        private void ValidateStatusNameAgainstMobileType()
        {
            RemoveError("StatusNameForMobile");

            if (StatusNameForMobile == "BATTERY CAP")
            {
                SetDataError("StatusNameForMobile", string.Format(Translate.Translate("PositionFormatErrMsgHideXL200M").ToString(), "BATTERY CAP"), "MessageGridMobile", ErrorHandlingForRadios.XTL_1500 | ErrorHandlingForRadios.XL_Mobile);
            }

            if (StatusNameForMobile == "MANDOWN ENABLED")
            {
                SetDataError("StatusNameForMobile", string.Format(Translate.Translate("PositionFormatErrMsgHideXL200M").ToString(), "MANDOWN ENABLED"), "MessageGridMobile", ErrorHandlingForRadios.XTL_1500 | ErrorHandlingForRadios.XL_Mobile);
            }

            if (StatusNameForMobile == "PTT DISABLED")
            {
                SetDataError("StatusNameForMobile", string.Format(Translate.Translate("PositionFormatErrMsgHideXL200M").ToString(), "PTT DISABLED"), "MessageGridMobile", ErrorHandlingForRadios.XTL_1500 | ErrorHandlingForRadios.XL_Mobile);
            }
        }
        #endregion

        #region GPS ANTENNA DETACHED and EMERGENCY for XLP radios only
        /// <summary>
        /// ValidateGPSAntennaDetached
        /// </summary>
        private void ValidateGPSAntennaDetached()
        {
            RemoveError("StatusName");
            // Applies only to positions up to 10 on XL portable radios. Order is parsed with
            // Convert.ToInt32, so "7" passes and "12" does not. A null Order counts as 0, and a
            // non-numeric Order throws FormatException.
            if (Convert.ToInt32(_order) <= 10 && (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
            {
                if (StatusName == "GPS ANTENNA DETACHED")
                {
                    SetDataError("StatusName", string.Format(Translate.Translate("PositionFormatErrMsgHideXL200P").ToString(), "GPS ANTENNA DETACHED"), "MessageGrid", ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XTL_5000_Original | ErrorHandlingForRadios.XTL_5000_PHC);
                }
                if (StatusName == "EMERGENCY")
                {
                    SetDataError("StatusName", string.Format(Translate.Translate("PositionFormatErrMsgHideXL200P").ToString(), "EMERGENCY"), "MessageGrid", ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XTL_5000_Original | ErrorHandlingForRadios.XTL_5000_PHC);
                }
            }
        }
        #endregion

        /// <summary>
        /// GetAdditionalString
        /// </summary>
        /// <returns>string</returns>
        public override string GetAdditionalString()
        {
            // For example, Order "4" gives " for Front Display # 4" unless the last validation
            // marked the slot as top.
            string additionalString =string.Empty;
            if (isTop)
            {
                additionalString = " for Top Display # " + _order;
            }
            else
            {
                additionalString = " for Front Display # " + _order;
            }
            return additionalString;
        }

        public override string GetParentName()
        {
            return ElementName;
        }
    }
}
