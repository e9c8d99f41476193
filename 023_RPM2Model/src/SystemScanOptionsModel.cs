/*
 * Holds the system scan settings of a radio personality, keeping the numeric fields as strings and
 * re-validating them whenever they or the scan type change. Each field validator first clears its
 * own error entry. It then sets a new one, keyed by the field name and tied to a header control,
 * when the text is empty, fails the numerics check, or falls outside 1 to 16 under a scan-type
 * condition. Changing the priority scan flag or the scan type also reaches into the EDACS systems
 * of the current personality model. Validators do nothing while no personality model is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    public class SystemScanOptionsModel: OptionsBase
    {
        private bool _toneSuppress;
        private bool _priorityScan;
        private string _ccLoopCount;
        private string _priorityScanTime;
        private string _scanType;

        public SystemScanOptionsModel()
        {
            ElementName = "System Scan Options";
            // SetDefaultValues writes the backing fields directly rather than through the setters,
            // so no validation or EDACS side effects run during construction.
            SetDefaultValues();
        }

        public override void SetDefaultValues()
        {
            // The base defaults are restored first, then this model's fields are reset to the
            // values named in the DefaultValue attributes.
            base.SetDefaultValues();
            _toneSuppress = false;
            _priorityScan = false;
            _ccLoopCount = "2";
            _priorityScanTime = "1";
            _scanType = "Disabled";
        }

        public override void RunBusinessRule()
        {
            // After the base rules run, both numeric fields are rechecked against the current scan
            // type.
            base.RunBusinessRule();
            ValidateCCLoopCount();
            ValidatePriorityScanTime();
        }
        private void ValidateCCLoopCount()
        {
            // Returning here skips RemoveError, so any earlier CCLoopCount error stays in place.
            if (CurrentPersonalityModel == null)
                return;

            // Clearing first makes each run replace the field's error instead of stacking a new
            // one on it.
            RemoveError("CCLoopCount", "");

            if (!string.IsNullOrEmpty(_ccLoopCount))
            {
                if (BRule.ValidateOnlyNumerics(_ccLoopCount))
                {
                    double loopCount = Convert.ToDouble(_ccLoopCount);
                    // The range is 1 to 16 inclusive and is enforced only when the scan type is
                    // not "Disabled". For example, "0" passes under "Disabled" but errors under
                    // any other type, and "16" passes while "17" errors.
                    if ((loopCount < 1 || loopCount > 16) && _scanType != "Disabled")
                    {
                        SetDataError("CCLoopCount",
                        string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtCCLoopCountHeader");
                        return;
                    }

                }
                else
                {
                    // Text that fails the numerics check errors whatever the scan type is.
                    SetDataError("CCLoopCount",
                    string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtCCLoopCountHeader");
                    return;

                }
            }
            else
            {
                // Null or empty text errors even when scanning is "Disabled".
                SetDataError("CCLoopCount",
                string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtCCLoopCountHeader");
            }
        }
        private void ValidatePriorityScanTime()
        {
            if (CurrentPersonalityModel == null)
                return;

            RemoveError("PriorityScanTime", "");

            if (!string.IsNullOrEmpty(_priorityScanTime))
            {
                if (BRule.ValidateOnlyNumerics(_priorityScanTime))
                {
                    double loopCount = Convert.ToDouble(_priorityScanTime);
                    // This is the same 1 to 16 range, but it is skipped when the scan type is
                    // "ProScan". So "20" passes under "ProScan" and errors under "Disabled".
                    if ((loopCount < 1 || loopCount > 16) && _scanType != "ProScan")
                    {
                        SetDataError("PriorityScanTime",
                        string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtPriorityScanTimeHeader");
                        return;
                    }

                }
                else
                {
                    SetDataError("PriorityScanTime",
                    string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtPriorityScanTimeHeader");
                    return;

                }
            }
            else
            {
                // Null or empty text errors whatever the scan type is.
                SetDataError("PriorityScanTime",
                string.Format(Translate.Translate("CCLoopCount_PriScanTime_ValidRange").ToString()), "txtPriorityScanTimeHeader");
            }
        }

        public void ValidateSystemAndChannel()
        {
            if (CurrentPersonalityModel == null)
                return;
            // Only EDACS systems with a conventional priority system or channel selected are
            // revalidated. The filtered set is materialized with ToList before the validation
            // calls run.
            foreach (var edacs in CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Where(a => a.SelectedConvPrioritySystem != null || a.SelectedConvPriorityChannel != null).ToList())
            {
                edacs.ValidateConvSystem();
                edacs.ValidateConvChannel();
            }

            foreach (var edacs in CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Where(a => a.SelectedConvPrioritySystem != null || a.SelectedConvPriorityChannel != null).ToList())
            {
                edacs.ValidateConvSystem();
                edacs.ValidateConvChannel();
            }
        }

        public void ValidateSystemPriorityScan()
        {
            if (CurrentPersonalityModel == null)
                return;

            // Drops the EDACS scan priority system selection on every EDACS system that has one,
            // and does the same for EDACS IP systems below.
            CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Where(a => a.SelectedEdacsScanPrioritySystem != null).ToList().ForEach(edacs =>
            {
                edacs.SelectedEdacsScanPrioritySystem = null;
            });

            CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Where(a => a.SelectedEdacsIPScanPrioritySystem != null).ToList().ForEach(edacs =>
            {
                edacs.SelectedEdacsIPScanPrioritySystem = null;
            });
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Priority Scan", 4)]
        [DefaultValue(false)]
        public bool PriorityScan
        {
            get
            {
                return _priorityScan;
            }
            set
            {

                // Only a real change triggers the revalidation and the clearing of scan priority
                // selections. Assigning the same value leaves the systems untouched.
                if (_priorityScan != value)
                {
                    _priorityScan = value;
                    ValidateSystemAndChannel();
                    ValidateSystemPriorityScan();
                }

            }
        }
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Tone Suppress", 5)]
        [DefaultValue(false)]
        public bool ToneSuppress { get { return _toneSuppress; } set { _toneSuppress = value; } }
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Scan Type", 1)]
        [DefaultValue("Disabled")]
        public string ScanType
        {
            get
            {
                return _scanType;
            }
            set
            {
                // There is no change check, so every assignment reruns both field validators,
                // whose range rules depend on the scan type, plus the EDACS conventional
                // revalidation.
                _scanType = value;
                ValidateCCLoopCount();
                ValidatePriorityScanTime();
                ValidateSystemAndChannel();
            }
        }
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Priority Scan Time (min)", 3)]
        [DefaultValue("1")]
        [Field(FieldName = "Priority Scan Time", SupportedRadios = default(ErrorHandlingForRadios))]
        public string PriorityScanTime
        {
            get
            {
                return _priorityScanTime;
            }
            set
            {
                // The text is stored first, even when invalid, and then the field's error is
                // recorded or cleared.
                _priorityScanTime = value;
                ValidatePriorityScanTime();
            }
        }
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Control Channel Loop Count", 2)]
        [DefaultValue("2")]
        [Field(FieldName = "Control Channel Loop Count", SupportedRadios = default(ErrorHandlingForRadios))]
        public string CCLoopCount
        {
            get
            {
                return _ccLoopCount;
            }
            set
            {
                // The text is stored even when invalid, and the validator then sets or clears the
                // CCLoopCount error for the current scan type.
                _ccLoopCount = value;
                ValidateCCLoopCount();
            }
        }

    }
}
