/*
 * Holds one encrypted-data configuration row: delivery mode, message number period, gateway IP
 * address, UDP port and key number. All are stored as text except the four IP octets, which are
 * ints. Setting MNP, KeyNum, UDPPort or any octet re-runs that field's validator. Each validator
 * first removes the field's old error, then records a new one through SetDataError when the value
 * is blank, non-numeric or out of range. Validators do nothing until CurrentPersonalityModel is
 * set, so the constructor's defaults go unchecked; RunBusinessRule checks every validated field
 * once the parent has linked the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using Caliburn.Micro;
using System.Runtime.CompilerServices;

using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

using static RPM2_Utilities.Translator;
namespace RPM2_Model
{
    /// <summary>
    /// Class to configure encrypted data
    /// </summary>
    public class EDataConfigurationGridModel : ChildDataElementModel
    {
        #region Private members

        /// <summary>
        /// Delivery mode text; no validator reads it.
        /// </summary>
        string _selectedDeliveryMode;
        string _mnp;
        string _gatewayIPAddr;
        string _udpPort;
        string _keyNum;
        /// <summary>
        /// Upper bound for MNP; ValidateMNPort accepts 1 through this value.
        /// </summary>
        const int consMNP = 16777215;
        /// <summary>
        /// Upper bound for UDPPort; ValidateUDPort accepts 0 through this value.
        /// </summary>
        const int consUDP = 65535;
        /// <summary>
        /// IPmin and IPmax bound each gateway octet to 0 through 255, inclusive.
        /// </summary>
        const int IPmin = 0;
        const int IPmax = 255;

        /// <summary>
        /// Upper bound for KeyNum; ValidateKey accepts 0 through this value.
        /// </summary>
        const int Key = 4095;

        /// <summary>
        /// Gateway address octets, each validated on its own. Setting an octet does not change
        /// _gatewayIPAddr, so SetDefaultValues writes both forms with matching values.
        /// </summary>
        private int _radioTxtIP0, _radioTxtIP1, _radioTxtIP2, _radioTxtIP3;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EDataConfigurationGridModel() : base()
        {
            ElementName = "Encrypted Data Configuration";
            // Fills the fields directly, so no validator runs during construction.
            SetDefaultValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets default values to the encrypted data configuration model class
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults come first, then the fields are assigned directly, bypassing the
            // setters and their validation. Every default lies inside its range: MNP 1000 within
            // 1..16777215, port 64490 below 65535, key 0 at its lower bound.
            base.SetDefaultValues();
            _selectedDeliveryMode = "BEST EFFORT";
            _mnp = "1000";
            // The text form agrees with the octets 10, 128, 0 and 99 assigned below.
            _gatewayIPAddr = "10.128.0.99";
            _radioTxtIP0 = 10;
            _radioTxtIP1 = 128;
            _radioTxtIP2 = 0;
            _radioTxtIP3 = 99;
            _udpPort = "64490";
            _keyNum = "0";

        }

        #endregion

        #region Properties           


        /// <summary>
        /// Property method to set or return selected delivery mode
        /// </summary>
        [CompareProperty("Delivery Mode", 3, false, "", "", false)]
        [System.ComponentModel.DefaultValue("BEST EFFORT")]
        public string SelectedDeliveryMode
        {
            get
            {
                return _selectedDeliveryMode;
            }
            set
            {
                _selectedDeliveryMode = value;
            }
        }

        ///<summary>
        /// Property method to set or return MNP value
        /// </summary>
        [CompareProperty("Message Number Period", 4, false, "", "", false)]
        [System.ComponentModel.DefaultValue("1000")]
        [Field(FieldName = "MNP", SupportedRadios = ErrorHandlingForRadios.All)]
        public string MNP
        {
            get
            {
                return _mnp;
            }
            set
            {
                _mnp = value;
                // Validation runs after storing because ValidateMNPort reads the field, not the
                // setter's value argument.
                ValidateMNPort();     
            }
        }

        /// <summary>
        /// Property method to set or return Key value
        /// </summary>
        [CompareProperty("Key Number", 7, false, "", "", false)]
        [System.ComponentModel.DefaultValue("0")]
        [Field(FieldName = "Key Number", SupportedRadios = ErrorHandlingForRadios.All)]
        public string KeyNum
        {
            get
            {
                return _keyNum;
            }
            set
            {
                _keyNum = value;
                ValidateKey();
            }
        }

        /// <summary>
        /// Property method to set or return xmlelement IP address
        /// </summary>
        [DefaultValue(10)]
        [Field(FieldName = "Gateway IP Address", SupportedRadios = ErrorHandlingForRadios.All)]
        public int RadioTxtIPAddress0
        {
            get
            {
                return _radioTxtIP0;
            }
            set
            {
                _radioTxtIP0 = value;
                // Re-checks the octets in order through the no-argument overload, not only this
                // one.
                ValidateIPAddress();
            }
        }

        /// <summary>
        /// Property method to set or return xmlelement IP address
        /// </summary>
        [DefaultValue(128)]
        [Field(FieldName = "Gateway IP Address", SupportedRadios = ErrorHandlingForRadios.All)]
        public int RadioTxtIPAddress1
        {
            get
            {
                return _radioTxtIP1;
            }
            set
            {
                _radioTxtIP1 = value;
                ValidateIPAddress();
            }
        }

        /// <summary>
        /// Property method to set or return xmlelement IP address
        /// </summary>
        [DefaultValue(0)]
        [Field(FieldName = "Gateway IP Address", SupportedRadios = ErrorHandlingForRadios.All)]
        public int RadioTxtIPAddress2
        {
            get
            {
                return _radioTxtIP2;
            }
            set
            {
                _radioTxtIP2 = value;
                ValidateIPAddress();
            }
        }

        /// <summary>
        /// Property method to set or return xmlelement IP address
        /// </summary>
        [DefaultValue(99)]
        [Field(FieldName = "Gateway IP Address", SupportedRadios = ErrorHandlingForRadios.All)]
        public int RadioTxtIPAddress3
        {
            get
            {
                return _radioTxtIP3;
            }
            set
            {
                _radioTxtIP3 = value;
                ValidateIPAddress();
            }
        }



        /// <summary>
        /// Property method to set or return GatewayIP Address 
        /// </summary>
        [CompareProperty("Gateway IP Address", 5, false, "", "", false)]
        [System.ComponentModel.DefaultValue("10.128.0.99")]
        public string GatewayIPAddr
        {
            get
            {
                return _gatewayIPAddr;
            }
            set
            {
                // Stored as given, with no validation and no link to the octet properties.
                _gatewayIPAddr = value;
            }
        }


        /// <summary>
        /// Property method to set or return  UDP Port number
        /// </summary>
        [CompareProperty("UDP Port", 6, false, "", "", false)]
        [System.ComponentModel.DefaultValue("64490")]
        [Field(FieldName = "UDP Port", SupportedRadios = ErrorHandlingForRadios.All)]
        public string UDPPort
        {
            get
            {
                return _udpPort;
            }
            set
            {
                _udpPort = value;
                ValidateUDPort();
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Method to validate MNPort
        /// </summary>
        public void ValidateMNPort()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clearing first means a corrected value drops its old error, so only current
                // problems stay recorded.
                RemoveError("MNP", "", false, "");
                if (!string.IsNullOrEmpty(_mnp))
                {
                    if (BRule.ValidateOnlyNumerics(_mnp))
                    {
                        // Example: "1000" reads as 1000, inside 1..16777215, so no error is set;
                        // "0" reads as 0 and gets the MNPRange error.
                        double val = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_mnp));
                        if (val < 1 || val > consMNP)
                        {
                            string msg = Translate.Translate("MNPRange").ToString();
                            SetDataError("MNP", string.Format(msg.ToString()), "MNP", false, "");
                        }
                    }
                    else
                    {
                        // Non-numeric text gets the same MNPRange message as an out-of-range
                        // number.
                        string msg = Translate.Translate("MNPRange").ToString();
                        SetDataError("MNP", string.Format(msg.ToString()), "MNP", false, "");
                    }
                }
                else if (string.IsNullOrEmpty(_mnp))
                {
                    // A blank or null MNP is reported with the range message as well.
                    string msg = Translate.Translate("MNPRange").ToString();
                    SetDataError("MNP", string.Format(msg.ToString()), "MNP", false, "");
                }

            }
        }

        /// <summary>
        /// Method to validate UDP Port
        /// </summary>
        public void ValidateUDPort()
        {
            if (CurrentPersonalityModel != null)
            {
                // Same pattern as ValidateMNPort, but the lower bound is 0, so "0" passes.
                RemoveError("UDPPort", "", false, "");
                if (!string.IsNullOrEmpty(_udpPort))
                {
                    if (BRule.ValidateOnlyNumerics(_udpPort))
                    {
                        // The value is read as a double, so a very long digit string still gets
                        // the field error.
                        double val = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_udpPort));
                        // Example: "64490" passes, while "65536" exceeds consUDP and gets the
                        // PortRange error.
                        if (val < 0 || val > consUDP)
                        {
                            string msg = Translate.Translate("PortRange").ToString();
                            SetDataError("UDPPort", string.Format(msg.ToString()), "UDP Port", false, "");
                        }
                    }
                    else
                    {
                        // Non-numeric text shares the PortRange message with out-of-range numbers.
                        string msg = Translate.Translate("PortRange").ToString();
                        SetDataError("UDPPort", string.Format(msg.ToString()), "UDP Port", false, "");
                    }
                }
                else if (string.IsNullOrEmpty(_udpPort))
                {
                    string msg = Translate.Translate("PortRange").ToString();
                    SetDataError("UDPPort", string.Format(msg.ToString()), "UDP Port", false, "");
                }
            }
        }


        /// <summary>
        /// Method to validate KeyNum
        /// </summary>
        public void ValidateKey()
        {
            if (CurrentPersonalityModel != null)
            {
                // Same pattern again with bounds 0 and 4095; for example "4095" passes and "4096"
                // gets KeyNoMsg.
                RemoveError("KeyNum", "", false, "");
                if (!string.IsNullOrEmpty(_keyNum))
                {
                    if (BRule.ValidateOnlyNumerics(_keyNum))
                    {
                        // Read as a double, as for the UDP port.
                        double val = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_keyNum));
                        if (val < 0 || val > Key)
                        {
                            string msg = Translate.Translate("KeyNoMsg").ToString();
                            SetDataError("KeyNum", string.Format(msg.ToString()), "Key Number", false, "");
                        }
                    }
                    else
                    {
                        string msg = Translate.Translate("KeyNoMsg").ToString();
                        SetDataError("KeyNum", string.Format(msg.ToString()), "Key Number", false, "");
                    }
                }

                else if (string.IsNullOrEmpty(_keyNum))
                {
                    // A blank or null key number is reported with the same KeyNoMsg text.
                    string msg = Translate.Translate("KeyNoMsg").ToString();
                    SetDataError("KeyNum", string.Format(msg.ToString()), "Key Number", false, "");
                }
            }
        }

        /// <summary>
        /// Method to valaidte IP address
        /// </summary>
        public void ValidateIPAddress()
        {
            // Checks the octets in order and stops at the first one that gets an error, so one
            // pass sets at most one octet error. Example: octets 300, 999, 0, 1 mark only
            // RadioTxtIPAddress0. While CurrentPersonalityModel is null each call returns false,
            // so all four run and do nothing.
            if (!ValidateIPAddress(_radioTxtIP0, "RadioTxtIPAddress0", "GatewayIPAddr"))
            {
                if (!ValidateIPAddress(_radioTxtIP1, "RadioTxtIPAddress1", "GatewayIPAddr"))
                {
                    if (!ValidateIPAddress(_radioTxtIP2, "RadioTxtIPAddress2", "GatewayIPAddr"))
                    {
                        ValidateIPAddress(_radioTxtIP3, "RadioTxtIPAddress3", "GatewayIPAddr");
                    }
                }
            }
        }

        /// <summary>
        /// Method to valaidte IP address
        /// </summary>
        public bool ValidateIPAddress(int propertyValue, string propertyName, string controlName)
        {
            if (CurrentPersonalityModel != null)
            {
                // Uses the same control name and true flag that SetDataError receives below, so
                // the error set earlier for this octet is the one removed.
                RemoveError(propertyName, controlName, true, "");
                // Passes the int through Translate.ConvertvaluetolocalCulture and converts the
                // result back with Convert.ToInt32 before the range check.
                int val = Convert.ToInt32(Translate.ConvertvaluetolocalCulture(propertyValue));
                if (val < IPmin || val > IPmax)
                {
                    string msg = Translate.Translate("AddressValidRange").ToString();
                    SetDataError(propertyName, msg.ToString(), controlName, true, "");
                    // Returning true tells the caller an error was set, so it checks no later
                    // octets.
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns the parent dialog box name
        /// </summary>
        /// <returns></returns>
        public override string GetParentName()
        {
            // Falls back to the fixed ElementName from the constructor when no Name has been
            // given.
            if (!string.IsNullOrEmpty(this.Name))
                return this.Name;
            else
                return this.ElementName;
        }


        /// <summary>
        /// Runs the base rule, then the validators for MNP, key, UDP port and the IP octets.
        /// EDataConfigurationModel.AssignReferenceOnID calls this after setting
        /// CurrentPersonalityModel, which every validator here needs.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateMNPort();
            ValidateKey();
            ValidateUDPort();
            ValidateIPAddress();
        }

        /// <summary>
        /// Validate name of the each element
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="eData"></param>
        public override void ValidateName<T>(T eData)
        {
            if (CurrentPersonalityModel != null)
            {
                // Collects the sibling rows from the EncryptedDataSingleChannel option's
                // EDataConfigs list, fetched through the personality rather than through
                // ParentModel.
                List<DataElementModel> rxParams =
                CurrentPersonalityModel.GetOption<EDataConfigurationModel>(ViewModelEnum.EncryptedDataSingleChannel).EDataConfigs.Cast<DataElementModel>().ToList();
                // Passes this row, its siblings and the EDataConfig rule id;
                // ValidateDataElementName applies the naming rule.
                CurrentPersonalityModel.ValidateDataElementName(this, rxParams, (int)BusinessRuleElements.EDataConfig);
            }
        }
        #endregion
    }
}
