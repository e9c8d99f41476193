/*
 * Implements the validation helpers behind the IP octet and GSTAR ID setters, and the
 * recomputation of the per-family status flags. The ValidateIPAddr methods and ValidateGStarId
 * remove a field's old error with the inherited RemoveFieldDataError, set a new one with
 * SetFieldDataError when the value is out of range, and raise change notifications so bound
 * controls refresh. SetStatusFlags marks a family as set when any of its rows holds a value other
 * than empty or "0". FillSystemsData, ClickBack and Cancel call it after rows change.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    public partial class OverrideViewModel
    {
        #region Validation Methods

        /// <summary>
        /// Validates the IP addr0.
        /// </summary>
        private void ValidateIPAddr0()
        {
            // The old error is removed first, so a value that passes leaves the field clear.
            RemoveFieldDataError("IPAddr0");
            // Range errors are shown only when IsUnityPortableType is true, while IPAddrHasErrors
            // checks the octets on every radio.
            if (IsUnityPortableType == true)
            {
                if (!string.IsNullOrEmpty(_radioIPAddr[0]))
                {
                    // Non-numeric text gets no field error here; IPAddrHasErrors reports it
                    // through int.TryParse.
                    if (bRule.ValidateOnlyNumerics(_radioIPAddr[0]))
                    {
                        // Parsed through the local-culture conversion as a double and truncated to
                        // int. 256 sets the AddressValidRange error, while 0 to 255 pass.
                        int iValue = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture((_radioIPAddr[0])));
                        if (iValue < 0 || iValue > 255)
                        {
                            SetFieldDataError("IPAddr0",
                                              (RPM2_Utilities.Translator.Translate.Translate("AddressValidRange")
                                                  .ToString()));
                        }
                    }
                }
            }
            NotifyOfPropertyChange("IPAddr0");
        }

        /// <summary>
        /// Validates the ip addr1.
        /// </summary>
        private void ValidateIPAddr1()
        {
            // Same check as ValidateIPAddr0, for the second octet.
            RemoveFieldDataError("IPAddr1");
            if (IsUnityPortableType == true)
            {
                if (!string.IsNullOrEmpty(_radioIPAddr[1]))
                {
                    if (bRule.ValidateOnlyNumerics(_radioIPAddr[1]))
                    {
                        int iValue = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture((_radioIPAddr[1])));
                        if (iValue < 0 || iValue > 255)
                        {
                            SetFieldDataError("IPAddr1",
                                              (RPM2_Utilities.Translator.Translate.Translate("AddressValidRange")
                                                  .ToString()));
                        }
                    }
                }
            }
            NotifyOfPropertyChange("IPAddr1");
        }

        /// <summary>
        /// Validates the ip addr2.
        /// </summary>
        private void ValidateIPAddr2()
        {
            // Same check, for the third octet.
            RemoveFieldDataError("IPAddr2");
            if (IsUnityPortableType == true)
            {
                if (!string.IsNullOrEmpty(_radioIPAddr[2]))
                {
                    if (bRule.ValidateOnlyNumerics(_radioIPAddr[2]))
                    {
                        int iValue = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture((_radioIPAddr[2])));
                        if (iValue < 0 || iValue > 255)
                        {
                            SetFieldDataError("IPAddr2",
                                              (RPM2_Utilities.Translator.Translate.Translate("AddressValidRange")
                                                  .ToString()));
                        }
                    }
                }
            }
            NotifyOfPropertyChange("IPAddr2");
        }

        /// <summary>
        /// Validates the ip addr3.
        /// </summary>
        private void ValidateIPAddr3()
        {
            // Same check, for the fourth octet, which the Misc increment and decrement change
            // first.
            RemoveFieldDataError("IPAddr3");
            if (IsUnityPortableType == true)
            {
                if (!string.IsNullOrEmpty(_radioIPAddr[3]))
                {
                    if (bRule.ValidateOnlyNumerics(_radioIPAddr[3]))
                    {
                        int iValue = (int)Convert.ToDouble(Translate.ConvertvaluetolocalCulture((_radioIPAddr[3])));
                        if (iValue < 0 || iValue > 255)
                        {
                            SetFieldDataError("IPAddr3",
                                              (RPM2_Utilities.Translator.Translate.Translate("AddressValidRange")
                                                  .ToString()));
                        }
                    }
                }
            }
            NotifyOfPropertyChange("IPAddr3");
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets the status flags.
        /// </summary>
        private void SetStatusFlags()
        {
            // All flags are reset first, so a family with no rows, or only empty and "0" values,
            // ends false.
            BeOnHomeUnitIDStatus = false;
            P25ConvUnitIDStatus = false;
            P25TrunkUnitIDStatus = false;
            EdacsLIDStatus = false;
            EdacsIpLIDStatus = false;
            ConvMDCIDStatus = false;
            P25ConvMDCIDStatus = false;
            IndividualRSIStatus = false;

            if (BeOnSystemsData != null && BeOnSystemsData.Count > 0)
            {
                foreach (var record in BeOnSystemsData)
                {
                    // The first row with a value other than empty or "0" settles the flag, so the
                    // loop stops there.
                    if(!string.IsNullOrEmpty(record.BeOnHomeUnitID) && record.BeOnHomeUnitID!="0")
                    {
                        BeOnHomeUnitIDStatus = true;
                        break;
                    }
                }
            }
            if (EdacsSystemsData != null && EdacsSystemsData.Count > 0)
            {
                foreach (var record in EdacsSystemsData)
                {
                    if (!string.IsNullOrEmpty(record.EdacsLID) && record.EdacsLID != "0")
                    {
                        EdacsLIDStatus = true;
                        break;
                    }
                }
            }
            if (EdacsIpSystemsData != null && EdacsIpSystemsData.Count > 0)
            {
                foreach (var record in EdacsIpSystemsData)
                {
                    if (!string.IsNullOrEmpty(record.EdacsIpLID) && record.EdacsIpLID != "0")
                    {
                        EdacsIpLIDStatus = true;
                        break;
                    }
                }
            }
            if (P25TrunkSystemsData != null && P25TrunkSystemsData.Count > 0)
            {
                foreach (var record in P25TrunkSystemsData)
                {
                    if (!string.IsNullOrEmpty(record.P25TrunkUnitID) && record.P25TrunkUnitID != "0")
                    {
                        P25TrunkUnitIDStatus = true;
                        break;
                    }
                }
            }
            if (P25ConvSystemsData != null && P25ConvSystemsData.Count > 0)
            {
                foreach (var record in P25ConvSystemsData)
                {
                    // P25 conventional rows carry two flags, so this loop does not stop early;
                    // each value sets its own flag.
                    if (!string.IsNullOrEmpty(record.MDCID) && record.MDCID != "0")
                    {
                        P25ConvMDCIDStatus = true;
                    }
                    if (!string.IsNullOrEmpty(record.UnitID) && record.UnitID != "0")
                    {
                        P25ConvUnitIDStatus = true;
                    }
                }
            }
            if (ConvSystemsData != null && ConvSystemsData.Count > 0)
            {
                foreach (var record in ConvSystemsData)
                {
                    // The test is on the text, so "0" counts as unset while a value such as "00"
                    // counts as set.
                    if (!string.IsNullOrEmpty(record.MDCID) && record.MDCID != "0")
                    {
                        ConvMDCIDStatus = true;
                        break;
                    }
                }
            }
            if (IndividualRSIData != null && IndividualRSIData.Count > 0)
            {
                foreach (var record in IndividualRSIData)
                {
                    // RSI rows count whether or not their EnableIndividualRSI is set.
                    if (!string.IsNullOrEmpty(record.IndividualRSIValue) && record.IndividualRSIValue != "0")
                    {
                        IndividualRSIStatus = true;
                        break;
                    }
                }
            }
            
        }
        #endregion

        #region GSTAR

        /// <summary>
        /// Validates the gSTARID.
        /// </summary>
        private void ValidateGStarId()
        {
            // _boolgstarid and the field error are cleared first, so they reflect this check
            // alone.
            _boolgstarid = false;
            RemoveFieldDataError("GStarID");
            if (!string.IsNullOrEmpty(_gStarId))
            {
                // Non-numeric text leaves _isGStarHasError and GStarErrorText as they were, while
                // the field error and _boolgstarid stay cleared.
                if (bRule.ValidateOnlyNumerics(_gStarId))
                {
                    _isGStarHasError = false;
                    GStarErrorText = string.Empty;
                    double gstarid = Convert.ToDouble(Translate.ConvertvaluetolocalCulture((_gStarId)));
                    // The bound depends on the shared mode flags: standard allows up to 16383 and
                    // extended up to 131071. For example, 16384 sets GSTARIDRangeOne in standard
                    // mode and passes in extended mode.
                    if (_isStandardGStar)
                    {
                        if (gstarid < MIN_GSTARID || gstarid > MAX_STDGSTARID)
                        {
                            _isGStarHasError = true;
                            SetFieldDataError("GStarID",
                                              RPM2_Utilities.Translator.Translate.Translate("GSTARIDRangeOne")
                                                  .ToString());
                            GStarErrorText =
                                RPM2_Utilities.Translator.Translate.Translate("GSTARIDRangeOne").ToString();
                            _boolgstarid = true;
                        }
                    }
                    if (_isExtendedGStar)
                    {
                        if (gstarid < MIN_GSTARID || gstarid > MAX_EXTGSTARID)
                        {
                            _isGStarHasError = true;
                            SetFieldDataError("GStarID",
                                              RPM2_Utilities.Translator.Translate.Translate("GSTARIDRangeTwo")
                                                  .ToString());
                            GStarErrorText =
                                RPM2_Utilities.Translator.Translate.Translate("GSTARIDRangeTwo").ToString();
                            _boolgstarid = true;
                        }
                    }

                }
            }
            else
            {
                // An empty ID is no error. The GStarID setter turns empty into "0" before it calls
                // here.
                _isGStarHasError = false;
                GStarErrorText = string.Empty;
            }
            // GStarErrorText raises no notification of its own, so all three properties are
            // announced here.
            NotifyOfPropertyChange("GStarHasError");
            NotifyOfPropertyChange("GStarID");
            NotifyOfPropertyChange("GStarErrorText");
        }

        #endregion
    }
}
