/*
 * Describes a trunked frequency set: signaling, bandwidth and control-channel defaults, the
 * BusinessRules its channels validate against, and a cap on set count. The BusinessRule getter
 * builds rules from stored min/max strings on the global page. When no global synopsis is
 * assigned, it builds them from the personality's band split, and in every other case it returns
 * the last instance it built. The GlobalPersonalitySynopsis setter copies the band-split limits
 * into the string properties and composes the BandSplit label.
 */
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using BusinessEngineRules_Helper;

namespace RPM2_Model
{
    public class TrunkSetModel : SetModel
    {
        /// <summary>
        /// Both limits are 1024, so every branch of MaxChannelOrGroupCount returns the same number
        /// at present.
        /// </summary>
        private const int MAXTRUNKSETCOUNTFORXL = 1024;

        private const int MAXTRUNKSETCOUNTFORXG = 1024;

        #region constructor
        public TrunkSetModel()
        {          
            Type = ModelSetType.TRUNK;
            ElementName = "Trunked Frequency";
            SetDefaultValues();
        }

        #endregion

        #region properties
        [CompareProperty("Signaling Baud Rate", 5)]
        [DefaultValue("9600")]
        public string BaudRate { get; set; }

        [CompareProperty("Band Split", 2)]
        public string BandSplit { get; set; }

        [CompareProperty("CC Limits", 3)]
        [DefaultValue("All Channels")]
        public string CcLimit { get; set; }

        [CompareProperty("EDACS Bandwidth", 4)]
        [DefaultValue("Wide")]
        public string BandWidth { get; set; }

        private IPersonalitySynopsis _globalPersonalitySynopsis;

        /// <summary>
        /// Picks the limit by context: global page, an XL radio type, or no personality. A null
        /// personality falls back to the XG limit.
        /// </summary>
        public override int MaxChannelOrGroupCount
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    if (CurrentPersonalityModel.IsGlobalPage)
                    {
                        return MAXTRUNKSETCOUNTFORXG;
                    }
                    else
                    {
                        if (RPM2_Utilities.CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                        {
                            return MAXTRUNKSETCOUNTFORXL;
                        }
                        else
                        {
                            return MAXTRUNKSETCOUNTFORXG;
                        }
                    }
                }
                else
                {
                    return MAXTRUNKSETCOUNTFORXG;
                }
            }
        }

        /// <summary>
        /// Holds the last rules built. In the global-page and no-global-synopsis cases the getter
        /// replaces it on every read, so state set on an earlier returned instance doesn't carry
        /// over.
        /// </summary>
        private BusinessRules _bRule;

        public string TxMinFreq { get; set; }

        public string TxMaxFreq { get; set; }

        public string RxMinFreq { get; set; }

        public string RxMaxFreq { get; set; }

        /// <summary>
        /// Hides the base member with new, so callers holding a SetModel reference get the base
        /// BusinessRule. It is also never written to YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public new BusinessRules BusinessRule
        {
            get
            {
                if (this.CurrentPersonalityModel != null && this.CurrentPersonalityModel.IsGlobalPage)
                {
                    _bRule = new BusinessRules(this._globalPersonalitySynopsis);
                    _bRule.TxMax = Convert.ToDouble(TxMaxFreq);
                    _bRule.RxMax = Convert.ToDouble(RxMaxFreq);
                    _bRule.TxMin = Convert.ToDouble(TxMinFreq);
                    _bRule.RxMin = Convert.ToDouble(RxMinFreq);
                    _bRule.RadioID = this.RadioId;
                }

                // With a global synopsis on a non-global page neither branch runs, and the
                // instance built in the setter is returned.
                if (this._globalPersonalitySynopsis == null && CurrentPersonalityModel != null
                    && !this.CurrentPersonalityModel.IsGlobalPage)
                {
                    if (this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
                    {
                        _bRule = new BusinessRules(this.CurrentPersonalityModel.PersonalitySynopsisModel);
                        _bRule.TxMax = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                        _bRule.RxMax = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                        _bRule.TxMin = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                        _bRule.RxMin = this.CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                        _bRule.RadioID = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                    }
                }

                return _bRule;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public override IPersonalitySynopsis GlobalPersonalitySynopsis
        {
            get
            {
                return this._globalPersonalitySynopsis;
            }

            set
            {
                _globalPersonalitySynopsis = value;
                // The value must be non-null because its band split is read right away to rebuild
                // the rules and limits.
                _bRule = new BusinessRules(_globalPersonalitySynopsis);

                TxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl.ToString();
                RxMaxFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl.ToString();
                TxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl.ToString();
                RxMinFreq = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl.ToString();
                RadioId = _globalPersonalitySynopsis.ActiveRadioTypeBandSplit.RadioID;

                // Label built from TxMin and RxMax, each normalized to five digits and joined by "
                // - ".
                BandSplit = _bRule.ConvertToDoubleWithDot(Convert.ToString(TxMinFreq), 5) + " - " + _bRule.ConvertToDoubleWithDot(Convert.ToString(RxMaxFreq), 5);
            }
        }

        #endregion

        #region method

        /// <summary>
        /// Sets the same values as the DefaultValue attributes; BandSplit has no default here.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            CcLimit = "All Channels";
            BaudRate = "9600";
            BandWidth = "Wide";
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateName(this);
        }
                        
        /// <summary>
        /// The argument is ignored. This set's name is checked against every TrunkSetModel in the
        /// personality.
        /// </summary>
        public override void ValidateName<T>(T edacsGroupSet)
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> SetListLocal = this.CurrentPersonalityModel.GetSets<TrunkSetModel>().Cast<DataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementName(this, SetListLocal, 8);
            }
        }

        /// <summary>
        /// Asks the personality to refresh this set's error details.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }

        #endregion
    }
}
