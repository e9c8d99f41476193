/*
 * Holds a radio text link host as four octet strings and a UDP port string, validating each edit
 * and recording range errors per field through the error base class. Octet setters turn null or
 * empty input into "0", store it in a shared four-element array, validate that slot and raise
 * RadioTxtLinkIPAddrHasErrors. Only the first octet's setter also publishes the instance on the
 * event aggregator. The port setter stores the value, and its validation then trims it in place.
 * SetTextlinkHostIpAddr packs the array into one 32-bit address with the first octet in the high
 * byte.
 */
using Caliburn.Micro;
using System;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_RadioOperations;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Reflection;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    [Export(typeof(RadioTextLinkViewModel))]
    public partial class RadioTextLinkViewModel : ErrorModelBase
    {
        #region members
        private string _radioTxtLinkUDPPort;
        /// <summary>
        /// Octet text with index 0 first; the constructor and setters put "0" in place of null or
        /// empty text.
        /// </summary>
        private string[] _radioTxtLinkIPAddr;
        private bool _applyToAllP25Sys;
        /// <summary>
        /// Packed address that SetTextlinkHostIpAddr builds.
        /// </summary>
        private uint _ipAddr;
        private static uint MDCID_MIN = 1;
        private static uint MDCID_MAX = 61439;
        /// <summary>
        /// Port text that a new instance starts with.
        /// </summary>
        private static int _UDPPortVal = 1027;
        private static int _IPAddrVal = 0;
        #endregion

        public RadioTextLinkViewModel()
        {
            try
            {
                // The aggregator comes from the current personality view model;
                // RadioTxtLinkIPAddr0's setter publishes through it.
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;                
                _radioTxtLinkIPAddr = new string[4];
                _radioTxtLinkIPAddr[0] =  0.ToString();
                _radioTxtLinkIPAddr[1] =  0.ToString();
                _radioTxtLinkIPAddr[2] =  0.ToString();
                _radioTxtLinkIPAddr[3] =  0.ToString();
                _radioTxtLinkUDPPort = _UDPPortVal.ToString();
            }

            catch
            {
                throw;
            }
        }
       
        #region Properties
        [DefaultValue("")]
        public string RadioTxtLinkUDPPort
        {
            get
            {
                return _radioTxtLinkUDPPort;
            }

            set
            {
                _radioTxtLinkUDPPort = value;
                ValidateRadioTxtLinkUDPPort();
            }
        }

        [DefaultValueAttribute("0")]
        public string RadioTxtLinkIPAddr0
        {
            get
            {
                return _radioTxtLinkIPAddr[0];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _radioTxtLinkIPAddr[0] = value;
                ValidateRadioTxtLinkIPAddr0();
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
                _eventAggregator.Publish(this);
            }
        }
        [DefaultValueAttribute("0")]
        public string RadioTxtLinkIPAddr1
        {
            get
            {
                return _radioTxtLinkIPAddr[1];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _radioTxtLinkIPAddr[1] = value;
                ValidateRadioTxtLinkIPAddr1();
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");    
            }
        }
        [DefaultValue("0")]
        public string RadioTxtLinkIPAddr2
        {
            get
            {
                return _radioTxtLinkIPAddr[2];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _radioTxtLinkIPAddr[2] = value;
                ValidateRadioTxtLinkIPAddr2();
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
            }
        }
        [DefaultValueAttribute("0")]
        public string RadioTxtLinkIPAddr3
        {
            get
            {
                return _radioTxtLinkIPAddr[3];
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "0";
                _radioTxtLinkIPAddr[3] = value;
                ValidateRadioTxtLinkIPAddr3();
                RaisePropertyChanged("RadioTxtLinkIPAddrHasErrors");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// As the P25 trunk system model checks them: a numeric octet must lie in 0..255, and the
        /// UDP port must be given and lie in 0..65535.
        /// </summary>
        private void ValidateRadioTxtLinkIPAddr0() { ValidateRadioTxtLinkIPAddr(0); }
        private void ValidateRadioTxtLinkIPAddr1() { ValidateRadioTxtLinkIPAddr(1); }
        private void ValidateRadioTxtLinkIPAddr2() { ValidateRadioTxtLinkIPAddr(2); }
        private void ValidateRadioTxtLinkIPAddr3() { ValidateRadioTxtLinkIPAddr(3); }

        /// <summary>
        /// Non-empty text that passes the numeric check is converted through
        /// ConvertvaluetolocalCulture; anything else counts as 0 and so passes. For example, "300"
        /// records the AddressValidRange message under RadioTxtLinkIPAddr plus the index, while
        /// "255" passes null as the message.
        /// </summary>
        private void ValidateRadioTxtLinkIPAddr(int index)
        {
            string value = _radioTxtLinkIPAddr[index];
            double ipAdd = 0;
            if (!string.IsNullOrEmpty(value) && bRule.ValidateOnlyNumerics(value))
            {
                ipAdd = Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(value));
            }
            SetFieldDataError("RadioTxtLinkIPAddr" + index, (ipAdd < 0 || ipAdd > 255) ? RPM2_Utilities.Translator.Translate.Translate("AddressValidRange").ToString() : null);
            NotifyOfPropertyChange("RadioTxtLinkIPAddr" + index);
        }

        private void ValidateRadioTxtLinkUDPPort()
        {
            // Trimming writes back to the field, so " 5000 " is stored as "5000"; null becomes ""
            // and is then flagged.
            _radioTxtLinkUDPPort = (_radioTxtLinkUDPPort ?? "").Trim();
            int port = 0;
            if (bRule.ValidateOnlyNumerics(_radioTxtLinkUDPPort) && _radioTxtLinkUDPPort != "")
            {
                port = Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkUDPPort));
            }
            // An empty value or "70000" records the RadioTextUDP message, while "1027" passes
            // null. Text that fails the numeric check leaves port at 0, so only an empty value
            // flags it.
            SetFieldDataError("RadioTxtLinkUDPPort", (_radioTxtLinkUDPPort == "" || port < 0 || port > 65535) ? RPM2_Utilities.Translator.Translate.Translate("RadioTextUDP").ToString() : null);
            NotifyOfPropertyChange("RadioTxtLinkUDPPort");
        }

        /// <summary>
        /// _ipAddr Value is Set
        /// </summary> 
        private void SetTextlinkHostIpAddr()
        {
            try
            {
                Int32 _ipAddrValue = 0;
                // The total is reset first because each case adds onto it.
                _ipAddr = 0;
                for (int _index = 0; _index < 4; _index++)
                {
                    switch (_index)
                    {
                        case 0:
                            {
                                // Each octet text goes through ConvertvaluetolocalCulture and
                                // double and is truncated to int. The byte cast keeps only the low
                                // 8 bits, so 300 would contribute 44.
                                _ipAddrValue = (Int32)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[0])));
                                _ipAddr = (uint)((byte)_ipAddrValue * 0x1000000 + _ipAddr);
                                break;
                            }
                        case 1:
                            {
                                _ipAddrValue = (Int32)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[1])));
                                _ipAddr = (uint)((byte)_ipAddrValue * 0x10000 + _ipAddr);
                                break;
                            }
                        case 2:
                            {
                                _ipAddrValue = (Int32)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[2])));
                                _ipAddr = (uint)((byte)_ipAddrValue * 0x100 + _ipAddr);
                                break;
                            }
                        case 3:
                            {
                                _ipAddrValue = (Int32)(Convert.ToDouble(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(_radioTxtLinkIPAddr[3])));
                                _ipAddr = (byte)_ipAddrValue + _ipAddr;
                                break;
                            }
                    }
                }
            }

            catch
            {
                throw;
            }
        }
        #endregion
    }
}
