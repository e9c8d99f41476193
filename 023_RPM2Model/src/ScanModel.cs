/*
 * Holds the scan options of a personality: conventional, trunked and universal scan flags and
 * values, with numeric values stored as text. Setters for the data lockouts, hang times and band
 * hunt interval call a validator, which clears the field's previous error and may record a new
 * one. Whether some checks apply depends on the systems in CurrentPersonalityModel: a P25 trunk
 * system, or an EDACS or EDACS IP system with a trunk set, turns on the lockout range checks, and
 * a P25 trunk system turns on the band hunt interval check. The lockout validators also copy their
 * value into the personality's DataOptionsModel. ValidateHangTimeSec can also rewrite the stored
 * hang time into a single-decimal form. RunBusinessRule runs all validators in one pass.
 */
using System;
using System.ComponentModel;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Linq;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
    {
    #region Model Constructior Class
    public class ScanModel : OptionsBase
        {

        #region BusinessServices
        /// <summary>
        /// The bool flags have no validators; their setters only store the value.
        /// </summary>
        private bool _scanWithChannelGuard;
        private bool _scanAfterPTT;
        private bool _alwaysScanSelectedChan;
        private bool _alternativeScan;
        private bool _convPriScanWithCG;
        /// <summary>
        /// These values are kept as strings, so any text can be stored; only the fields with
        /// validators get range errors recorded against them.
        /// </summary>
        private string _p1p2ScanRate;
        private string _txDataLockout;
        private string _rxDataLockout;
        private string _convPriScanHangTime;
        private string _bandHuntInterval;
        private bool _p1AlwaysScan;
        /// <summary>
        /// Backing field for MinimizeScanData. Each ScanModel instance holds its own value.
        /// SetDefaultValues resets it only for that instance.
        /// </summary>
        private bool _minimizeScanData;
        private string _transmitSelect;
        private string _scanList;
        private string _p1Programming;
        private string _p2Programming;
        private string _hangTime;
        #endregion

        #region Model Constructor
        /// <summary>
        /// SetDefaultValues fills the backing fields directly, so no validator or DataOptionsModel
        /// sync runs during construction.
        /// </summary>
        public ScanModel()
            {
            ElementName = "Scan Options";
            SetDefaultValues();
            }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether [Scan Channel Guard].
        /// </summary>
        [CompareProperty("Conventional Scan Option: Scan With Channel Guard", 1, false, "", "", false)]
        [DefaultValue(false)]
        public bool ScanWithChannelGuard
            {
            get
                {
                return _scanWithChannelGuard;
                }
            set
                {
                _scanWithChannelGuard = value;
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [scan after PTT].
        /// </summary>
        [CompareProperty("Conventional Scan Option: Scan After PPT", 2, false, "", "", false)]
        [DefaultValue(true)]
        public bool ScanAfterPTT
            {
            get
                {
                return _scanAfterPTT;
                }
            set
                {
                _scanAfterPTT = value;
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [always scan selected channel].
        /// </summary>
        [CompareProperty("Conventional Scan Option: Always Scan Selected Chan", 3, false, "", "", false)]
        [DefaultValue(true)]
        public bool AlwaysScanSelectedChan
            {
            get
                {
                return _alwaysScanSelectedChan;
                }
            set
                {
                _alwaysScanSelectedChan = value;
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [alternative scan].
        /// </summary>
        [CompareProperty("Conventional Scan Option: Alternative Scan", 4, false, "", "", false)]
        [DefaultValue(false)]
        public bool AlternativeScan
            {
            get
                {
                return _alternativeScan;
                }
            set
                {
                _alternativeScan = value;
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [conventional priority scan with channel guard].
        /// </summary>
        [CompareProperty("Conventional Scan Option: Conv Priority Scan With CG", 5, false, "", "", false)]
        [DefaultValue(false)]
        public bool ConvPriScanWithCG
            {
            get
                {
                return _convPriScanWithCG;
                }
            set
                {
                _convPriScanWithCG = value;
                }
            }

        /// <summary>
        ///     Gets or sets the p1p2 scan rate.
        /// </summary>
        [CompareProperty("Conventional Scan Option: P1/P2 Scan Rate (ms)", 6, false, "", "", false)]
        [DefaultValue("500")]
        public string P1P2ScanRate
            {
            get
                {
                return _p1p2ScanRate;
                }
            set
                {
                _p1p2ScanRate = value;
                }
            }

        /// <summary>
        ///     Gets or sets the tx data lockout.
        /// </summary>
        [CompareProperty("Trunked Scan Options: Transmit Data Lockout (sec)", 7, false, "", "", false)]
        [Field(FieldName = "Transmit Data Lockout", SupportedRadios = ErrorHandlingForRadios.ATR7000 | ErrorHandlingForRadios.XG75P |
        ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL185M)]
        [DefaultValue("0")]
        public string TxDataLockout
            {
            get
                {
                return _txDataLockout;
                }
            // Besides validating, TxDataLockOutSec pushes the new value into
            // DataOptionsModel.TransmitDataLockout, so changing it here changes that model as
            // well.
            set
                {
                _txDataLockout = value;
                TxDataLockOutSec();
                }
            }

        /// <summary>
        ///     Gets or sets the rx data lockout.
        /// </summary>
        [CompareProperty("Trunked Scan Options: Receive Data Lockout (sec)", 8, false, "", "", false)]
        [Field(FieldName = "Receive Data Lockout", SupportedRadios = ErrorHandlingForRadios.ATR7000 | ErrorHandlingForRadios.XG75P |
        ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL185M)]
        [DefaultValue("0")]
        public string RxDataLockout
            {
            get
                {
                return _rxDataLockout;
                }
            // Like TxDataLockout, this also copies the value into
            // DataOptionsModel.ReceiveDataLockout.
            set
                {
                _rxDataLockout = value;
                RxDataLockOutSec();
                }
            }

        /// <summary>
        ///     Gets or sets the conv pri scan hang time.
        /// </summary>
        [CompareProperty("Trunked Scan Options: Conventional Priority Scan Hang Time", 9, false, "", "", false)]
        [Field(FieldName = "Conventional Priority Scan Hang Time", SupportedRadios = ErrorHandlingForRadios.ATR7000 | ErrorHandlingForRadios.XG75P |
        ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL185M)]
        [DefaultValue("10")]
        public string ConvPriScanHangTime
            {
            get
                {
                return _convPriScanHangTime;
                }
            set
                {
                _convPriScanHangTime = value;
                ValidateConvPriScanHangTime();
                }
            }

        /// <summary>
        ///     Gets or sets the band hunt interval.
        /// </summary>
        [CompareProperty("Trunked Scan Options: Band Hunt Interval (Sec)", 10, false, "", "", false)]
        [Field(FieldName = "Band Hunt Interval", SupportedRadios = ErrorHandlingForRadios.ATR7000 | ErrorHandlingForRadios.XG75P |
        ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL185M)]
        [DefaultValue("10")]
        public string BandHuntInterval
            {
            get
                {
                return _bandHuntInterval;
                }
            set
                {
                _bandHuntInterval = value;
                ValidateBandHuntIntervalSec();
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [P1 always scan].
        /// </summary>
        [CompareProperty("Trunked Scan Options: P1 Always Scan", 11, false, "", "", false)]
        [DefaultValue(false)]
        public bool P1AlwaysScan
            {
            get
                {
                return _p1AlwaysScan;
                }
            set
                {
                _p1AlwaysScan = value;
                }
            }

        /// <summary>
        ///     Gets or sets a value indicating whether [minimize scan data].
        /// </summary>
        [CompareProperty("Trunked Scan Options: Minimize Scan Data", 12, false, "", "", false)]
        [DefaultValue(false)]
        public bool MinimizeScanData
            {
            get
                {
                return _minimizeScanData;
                }
            set
                {
                _minimizeScanData = value;
                }
            }

        /// <summary>
        ///     Gets or sets the transmit select.
        /// </summary>
        [CompareProperty("Universal Scan Options: Transmit Select", 13, false, "", "", false)]
        [DefaultValue("Selected")]
        public string TransmitSelect
            {
            get
                {
                return _transmitSelect;
                }
            set
                {
                _transmitSelect = value;
                }
            }

        /// <summary>
        ///     Gets or sets the scan list.
        /// </summary>
        [CompareProperty("Universal Scan Options: Scan List", 14, false, "", "", false)]
        [DefaultValue("Programmed")]
        public string ScanList
            {
            get
                {
                return _scanList;
                }
            set
                {
                _scanList = value;
                }
            }

        /// <summary>
        ///     Gets or sets the p2 programming.
        /// </summary>
        [CompareProperty("Universal Scan Options: P2 Programming", 16, false, "", "", false)]
        [DefaultValue("Keypad")]
        public string P2Programming
            {
            get
                {
                return _p2Programming;
                }
            set
                {
                _p2Programming = value;
                }
            }

        /// <summary>
        ///     Gets or sets the p1 programming.
        /// </summary>
        [CompareProperty("Universal Scan Options: P1 Programming", 15, false, "", "", false)]
        [DefaultValue("Keypad")]
        public string P1Programming
            {
            get
                {
                return _p1Programming;
                }
            set
                {
                _p1Programming = value;
                }
            }

        /// <summary>
        ///     Gets or sets the hang time.
        /// </summary>
        [CompareProperty("Universal Scan Options: Hang Time (sec)", 17, false, "", "", false)]
        [Field(FieldName = "Hang Time", SupportedRadios = ErrorHandlingForRadios.ATR7000 | ErrorHandlingForRadios.XG75P |
        ErrorHandlingForRadios.XG75M | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL185M)]
        [DefaultValue("0.0")]
        public string HangTime
            {
            get
                {
                return _hangTime;
                }
            // The validator may replace the stored text, so a read after a set can differ from
            // what was assigned; for example, setting "5" reads back as "5.0".
            set
                {
                _hangTime = value;
                ValidateHangTimeSec();
                }
            }
        #endregion

        #region Validations
        /// <summary>
        /// Validate for Transmit Data Lock Out.
        /// </summary>
        public void TxDataLockOutSec()
            {
            // With no personality model attached, neither validation nor the DataOptionsModel sync
            // takes place.
            if (CurrentPersonalityModel != null)
                {
                RemoveError("TxDataLockout");
                // The range check is skipped entirely when IsTrunkSetCheckRequired is false, so
                // empty or non-numeric text is then accepted without error. When it is true, "75"
                // parses to 75.0, which is above 60, so the error is set.
                if (!String.IsNullOrEmpty(_txDataLockout) && BRule.ValidateOnlyNumerics(_txDataLockout) && IsTrunkSetCheckRequired())
                    {
                    var value = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_txDataLockout));
                    if (value < 0 || value > 60)
                        {
                        SetDataError("TxDataLockout", string.Format(Translate.Translate("DataLockoutValidRange").ToString(), new object[] {}), "txtTxDataLockoutHeader");
                        }
                    }
                else if (IsTrunkSetCheckRequired())
                    {
                    SetDataError("TxDataLockout", string.Format(Translate.Translate("DataLockoutValidRange").ToString(), new object[] {}), "txtTxDataLockoutHeader");
                    }
                // The sync runs whether or not the value passed validation, and it only assigns
                // when the values differ, so an equal value triggers no setter call on
                // DataOptionsModel.
                var dataOptionsmModel = CurrentPersonalityModel.GetOption<DataOptionsModel>(ViewModelEnum.DataOptionsViewModel);
                if (dataOptionsmModel != null && dataOptionsmModel.TransmitDataLockout != _txDataLockout)
                    {
                    dataOptionsmModel.TransmitDataLockout = _txDataLockout;
                    }
                }
            }

        /// <summary>
        /// Validate for Receive Data Lock Out.
        /// </summary>
        public void RxDataLockOutSec()
            {
            if (CurrentPersonalityModel != null)
                {
                RemoveError("RxDataLockout");
                // Same rules as TxDataLockOutSec: a 0 to 60 range applies only when a trunk set
                // check is required, then the value is mirrored into ReceiveDataLockout.
                if (!String.IsNullOrEmpty(_rxDataLockout) && BRule.ValidateOnlyNumerics(_rxDataLockout) && IsTrunkSetCheckRequired())
                    {
                    var value = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_rxDataLockout));
                    if (value < 0 || value > 60)
                        {
                        SetDataError("RxDataLockout", string.Format(Translate.Translate("DataLockoutValidRange").ToString(), new object[] {}), "txtRxDataLockoutHeader");
                        }
                    }
                else if (IsTrunkSetCheckRequired())
                    {
                    SetDataError("RxDataLockout", string.Format(Translate.Translate("DataLockoutValidRange").ToString(), new object[] {}), "txtRxDataLockoutHeader");
                    }
                var dataOptionsmModel = CurrentPersonalityModel.GetOption<DataOptionsModel>(ViewModelEnum.DataOptionsViewModel);
                if (dataOptionsmModel != null && dataOptionsmModel.ReceiveDataLockout != _rxDataLockout)
                    {
                    dataOptionsmModel.ReceiveDataLockout = _rxDataLockout;
                    }
                }
            }

        /// <summary>
        /// Validate Conventional Priority Scan Hang Time.
        /// </summary>
        public void ValidateConvPriScanHangTime()
            {
            // Accepts a number from 0 to 127 or the word INF, and needs no trunk system for the
            // check to apply.
            if (CurrentPersonalityModel != null)
                {
                RemoveError("ConvPriScanHangTime");
                if (!string.IsNullOrEmpty(_convPriScanHangTime))
                    {
                    if (BRule.ValidateOnlyNumerics(_convPriScanHangTime))
                        {
                        // This conversion does not go through
                        // Translate.ConvertvaluetolocalCulture, unlike the other numeric checks in
                        // this class.
                        var varConvPriScanHangTime = Convert.ToDouble(_convPriScanHangTime);
                        if (varConvPriScanHangTime < 0 || varConvPriScanHangTime > 127)
                            {
                            SetDataError("ConvPriScanHangTime", "Valid Range: 0 - 127 or INF", "txtConvPriScanHangTime");
                            return;
                            }
                        }
                    else
                        {
                        // ToUpper makes the INF match case-insensitive, so "inf" and "Inf" pass,
                        // while any other non-numeric text such as "never" gets the range error.
                        if (_convPriScanHangTime.ToUpper() != "INF")
                            {
                            SetDataError("ConvPriScanHangTime", "Valid Range: 0 - 127 or INF", "txtConvPriScanHangTime");
                            return;
                            }
                        }
                    }
                else
                    {
                    // Empty or null text is an error, unlike the lockout checks, which can skip
                    // it.
                    SetDataError("ConvPriScanHangTime", "Valid Range: 0 - 127 or INF", "txtConvPriScanHangTime");
                    }
                }
            }

        /// <summary>
        /// Validate For hang time.
        /// </summary>
        public void ValidateHangTimeSec()
            {
            // Reports invalid numbers as errors and also normalizes valid ones in place, writing
            // the backing field directly so the setter does not run again.
            if (CurrentPersonalityModel != null)
                {
                RemoveError("HangTime");
                if (string.IsNullOrEmpty(_hangTime))
                    {
                    SetDataError("HangTime", string.Format(Translate.Translate("HandTimeValidRange").ToString(), new object[] {}), "txtHangTimeHeader");
                    return;
                    }

                // Text that BRule.ValidateOnlyNumericsForFloatValue rejects is silently reset to
                // "0.0" with no error recorded.
                if (!BRule.ValidateOnlyNumericsForFloatValue(_hangTime))
                    {
                    _hangTime = "0.0";
                    return;
                    }

                var value = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_hangTime));

                    // Valid values are 0 to 20 in steps of 0.5. For example, 1.3 leaves a
                    // remainder for 0.5 under BRule.Mod and is flagged, 2.5 passes, and 0 always
                    // passes.
                    if (value < 0 || value > 20 || (value != 0 && BRule.Mod(value, .5D) != 0))
                        {
                        SetDataError("HangTime", string.Format(Translate.Translate("HandTimeValidRange").ToString(), new object[] {}), "txtHangTimeHeader");
                        return;
                        }

                    // A whole number without a decimal point gets ".0" appended, so "5" becomes
                    // "5.0".
                    if ((value >= 0 && value <= 20) && (!_hangTime.Contains(".")))
                        {
                        _hangTime = _hangTime + ".0";
                        return;
                        }

                    var txt1 = _hangTime.ToString();
                    // startPos counts the characters after the point. For "2." it is 0, so "0" is
                    // appended to give "2.0". For "2.50" it is 2, so the text is cut to one
                    // decimal, giving "2.5". "2.5" is rebuilt unchanged.
                    var startPos = txt1.Length - txt1.IndexOf(".") - 1;
                    _hangTime = startPos == 0 ? _hangTime + "0" : _hangTime.Substring(0, txt1.IndexOf(".") + 2);
                }
            }

        /// <summary>
        /// Validate for BandHunt Interval.
        /// </summary>
        public void ValidateBandHuntIntervalSec()
            {
            // The previous error is cleared first; a new error can be set only when the
            // personality has at least one P25 trunk system.
            if (CurrentPersonalityModel != null)
                {
                RemoveError("BandHuntInterval");
                if (CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count > 0)
                    {
                    if (!String.IsNullOrEmpty(_bandHuntInterval) && BRule.ValidateOnlyNumerics(_bandHuntInterval))
                        {
                        var value = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_bandHuntInterval));
                        // The range is 0 to 255, reported with the shared AddressValidRange
                        // message. For example, "300" is flagged, and empty or non-numeric text is
                        // flagged by the else branch.
                        if (value < 0 || value > 255)
                            {
                            SetDataError("BandHuntInterval", string.Format(Translate.Translate("AddressValidRange").ToString(), new object[] {}), "txtBandHuntIntervalHeader");
                            }
                        }
                    else
                        {
                        SetDataError("BandHuntInterval", string.Format(Translate.Translate("AddressValidRange").ToString(), new object[] {}), "txtBandHuntIntervalHeader");
                        }
                    }
                }
            }

        /// <summary>
        /// Checks whether Trunk Set is required.
        /// </summary>
        /// <returns></returns>
        public bool IsTrunkSetCheckRequired()
            {
            // Returns false when no personality is attached. A P25 trunk system makes it true at
            // once. Otherwise it is true only if some EDACS or EDACS IP system has a non-null
            // TrunkSet, and the EDACS checks are reached only when SystemsList is non-empty.
            var isTrunkSetRequired = false;

            if (CurrentPersonalityModel != null)
                {
                if (CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count > 0)
                    {
                    isTrunkSetRequired = true;
                    }
                else if (CurrentPersonalityModel.SystemsList.Count > 0)
                    {
                    if (CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 0)
                        {
                        if (CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Any(a => a.TrunkSet != null))
                            isTrunkSetRequired = true;
                        }
                    if (CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 0)
                        {
                        if (CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Any(a => a.TrunkSet != null))
                            isTrunkSetRequired = true;
                        }
                    }
                }
            return isTrunkSetRequired;
            }

        #endregion

        #region Methods

        /// <summary>
        ///     Set default values to properties
        /// </summary>
        public override void SetDefaultValues()
            {
            // Sets every field to the value named in its DefaultValue attribute, except the
            // conventional priority scan hang time, which has "10".
            base.SetDefaultValues();
            _p1p2ScanRate = "500";
            _scanAfterPTT = true;
            _alwaysScanSelectedChan = true;
            _alternativeScan = false;
            _convPriScanWithCG = false;
            _p1AlwaysScan = false;
            _minimizeScanData = false;
            _scanWithChannelGuard = false;
            _txDataLockout = "0";
            _rxDataLockout = "0";
            _bandHuntInterval = "10";
            _p1Programming = "Keypad";
            _p2Programming = "Keypad";
            _scanList = "Programmed";
            _transmitSelect = "Selected";
            _hangTime = "0.0";
            _convPriScanHangTime = "10";
            }

        public override void RunBusinessRule()
            {
            base.RunBusinessRule();
            // The two lockout checks also write into DataOptionsModel, so running the business
            // rules can change that model's values.
            TxDataLockOutSec();
            RxDataLockOutSec();
            ValidateConvPriScanHangTime();
            // ValidateHangTimeSec may rewrite _hangTime here as well, for example turning "5" into
            // "5.0".
            ValidateHangTimeSec();
            ValidateBandHuntIntervalSec();
            }       
        #endregion

        }

    #endregion
    }
