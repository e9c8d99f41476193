/*
 * Holds the settings of one radio system in a personality and keeps per-field validation errors up
 * to date. The settings cover transmit power per band for portable radios (named levels) and
 * mobile radios (integer text), power level, long name, security key, voice annunciation and
 * custom scan selection, plus four child option models. Most setters store the value and then
 * rerun a validator, which removes the old error under the property name and may set a new one
 * through SetDataError. Every validator does nothing while CurrentPersonalityModel is null, and
 * RunBusinessRule reruns them all and then the children's rules. After loading,
 * AssignReferenceOnID turns stored IDs back into objects and rewires the children. Voice
 * annunciation refreshes arrive through the event aggregator as VACFileChangeMode messages, which
 * Handle processes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// Model of RPM2_Model.SystemModel
    /// </summary>
    public class SystemModel : DataElementModel, IHandle<VACFileChangeMode>
    {

        #region Members
        /// <summary>
        /// System kind, which several validators read to skip their checks: OPENSKYSYS skips every
        /// power check, BEONSYS skips the mobile checks, and EASYS and HORIZONIADEF also skip both
        /// 900 MHz checks.
        /// </summary>
        private ModelSystemType _type;
        /// <summary>
        /// Portable power fields hold named levels; in each band the low must not rank above the
        /// high in the order RF Safe, Very Low, Low, Medium, High, as IsValidatePortable decides.
        /// </summary>
        private string _portable_VHFLow;
        /// <summary>
        /// Mobile power fields hold integer text; ValidateMobileTransmitPower parses each pair,
        /// checks the edited value against a per-band range and checks that low does not exceed
        /// high.
        /// </summary>
        private string _mobile_VHFLow;
        private string _portable_VHFHigh;
        private string _mobile_VHFHigh;
        private string _portable_UHFLow;
        private string _mobile_UHFLow;
        private string _portable_UHFHigh;
        private string _mobile_UHFHigh;
        private string _portable_700Low;
        private string _mobile_700Low;
        private string _portable_700High;
        private string _mobile_700High;
        private string _portable_800Low;
        private string _mobile_800Low;
        private string _portable_800High;
        private string _mobile_800High;
        private string _portable_900Low;
        private string _mobile_900Low;
        private string _portable_900High;
        private string _mobile_900High;
        /// <summary>
        /// Selected voice annunciation entry; AssignVARef and Handle swap it for the entry with the
        /// same Index from a newer list.
        /// </summary>
        private VoiceAnnunciationUtilities.VoiceDataProgramInfo _selectedVA;
        private bool _backLightLED;
        private bool _alertTone;
        /// <summary>
        /// Accepted when it is MAX in any letter case, or when BRule.ValidateRange accepts it for 1
        /// to 199.
        /// </summary>
        private string _powerLevel;
        private MobileRadio _mobileRadioOption1V1;
        private MobileRadio _mobileRadioOption2V1;
        private Portableradio _portableRadioOption1V1;
        private Portableradio _portableRadioOption2V1;
        /// <summary>
        /// Security key name; null or None means no key, and LoadSecurityKeys then leaves the
        /// system visible.
        /// </summary>
        private string _selectedEsk;
        /// <summary>
        /// Key value paired with _selectedEsk; 0 means any value under a known key is accepted by
        /// LoadSecurityKeys.
        /// </summary>
        private long _selectedEskValue;
        /// <summary>
        /// Selected custom scan option; this object is excluded from YAML, so the choice persists
        /// through _selectedCustomScanRef, which the setters keep in step.
        /// </summary>
        private OptionsBase _selectedCustomScan;
        /// <summary>
        /// Written by LoadSecurityKeys from the security key state, or set directly through
        /// IsHidden.
        /// </summary>
        private bool _isHidden;
        private string _longName;
        /// <summary>
        /// RefID of the selected custom scan, 0 when none; AssignSelectedCustomOnRefID resolves it
        /// back to an option.
        /// </summary>
        private int _selectedCustomScanRef;
        /// <summary>
        /// Aggregator this model is currently subscribed to; the SystemEventAggregator setter keeps
        /// the subscription in step with this field.
        /// </summary>
        private IRPMEventAggregator _systemEventAggregator;
        
        /// <summary>
        /// Child models for the two portable and two mobile radio options; built in the constructor
        /// and SetDefaultValues, and rebuilt by their getters when null.
        /// </summary>
        private EclipseProgrammableModel _portOpt1;
        private EclipseProgrammableModel _portOpt2;
        private EclipseProgrammableMobileModel _mobOpt1;
        private EclipseProgrammableMobileModel _mobOpt2;
        #endregion

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModel"/> class.
        /// </summary>
        public SystemModel()
        {
            // Only these defaults are set at construction; the other power fields stay null until
            // SetDefaultValues or loading fills them.
            _backLightLED = true;
            _alertTone = true;
            _powerLevel = "MAX";
            _mobileRadioOption1V1 = Constants.SystemMobileRadioOpt1V1;
            _mobileRadioOption2V1 = Constants.SystemMobileRadio2V1;
            _portableRadioOption1V1 = Constants.SystemPortableRadioOpt1V1;
            _portableRadioOption2V1 = Constants.SystemPortableRadio2V1;
            // Of the power fields, only the mobile 900 MHz pair is given a value here.
            _mobile_900Low = "2";
            _mobile_900High = "30";

            // With a personality, children come from its CreateElementModel factory and receive
            // system defaults under this system's ElementName and an option label; without one
            // they are constructed directly from the same name and label.
            if (CurrentPersonalityModel != null)
            {
                _portOpt1 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                _portOpt1.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 1");
                // ParentModel links each child back to this system.
                _portOpt1.ParentModel = this;

                _portOpt2 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                _portOpt2.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 2");
                _portOpt2.ParentModel = this;

                _mobOpt1 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                _mobOpt1.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 1");
                _mobOpt1.ParentModel = this;

                _mobOpt2 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                _mobOpt2.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 2");
                _mobOpt2.ParentModel = this;
            }
            else
            {
                _portOpt1 = new EclipseProgrammableModel(ElementName, "Portable Radio Opt 1");
                // The personality is null in this branch, so the child gets null as well;
                // AssignReferenceOnID hands it the real personality later.
                _portOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
                _portOpt1.ParentModel = this;

                _portOpt2 = new EclipseProgrammableModel(ElementName, "Portable Radio Opt 2");
                _portOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
                _portOpt2.ParentModel = this;

                _mobOpt1 = new EclipseProgrammableMobileModel(ElementName, "Mobile Radio Opt 1");
                _mobOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
                _mobOpt1.ParentModel = this;

                _mobOpt2 = new EclipseProgrammableMobileModel(ElementName, "Mobile Radio Opt 2");
                _mobOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
                _mobOpt2.ParentModel = this;
            }
        }
		#endregion

        #region Properties

        /// <summary>
        /// Setting the type reruns only ValidateType; the power validators that read the type wait
        /// until their own fields change or RunBusinessRule runs.
        /// </summary>
        [Field(FieldName = "System Type")]
        public ModelSystemType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                ValidateType();
            }
        }

        /// <summary>
        /// Stored without validation; AssignVARef and Handle replace it by matching Index.
        /// </summary>
        public VoiceAnnunciationUtilities.VoiceDataProgramInfo SelectedVA
        {
            get { return _selectedVA; }
            set
            {
                _selectedVA = value;
            }
        }
        /// <summary>
        /// Property which stores Selected VA name for comparer
        /// </summary>
        [CompareProperty("Voice Annunciation", 3, true, "Name")]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVAName
        {
            get
            {
                // Index and name joined by a space, so index 3 with name Beep gives "3 Beep";
                // empty when nothing is selected. Read-only and excluded from YAML.
                return (null != _selectedVA) ? (_selectedVA.Index + " " + _selectedVA.Name) : string.Empty;
            }
        }

        #region IgnoreSerialization

        /// <summary>
        /// Gets or sets Audio File Names
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IVoiceAnnunciationUtility VoiceAnnunciationUtility { get; set; }

        /// <summary>
        /// Gets or sets Event Aggregator for this clone
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IRPMEventAggregator SystemEventAggregator
        {
            get
            {
                return _systemEventAggregator;
            }
            set
            {
                // Leaving the previous aggregator first keeps this model subscribed to at most one
                // aggregator at a time; assigning null only detaches it.
                if (null != _systemEventAggregator) // Assigned for clone
                {
                    _systemEventAggregator.Unsubscribe(this);
                }
                _systemEventAggregator = value;
                if (null != _systemEventAggregator) // Original, This EventAggregator is reassigned after cloning.
                {
                    _systemEventAggregator.Subscribe(this);
                }
            }
        }

        #endregion IgnoreSerialization

        [CompareProperty("Long Name", 1, false)]
        [Field(FieldName = "Long Name")]
        public string LongName
        {
            get { return _longName; }
            set
            {
                // Each change reruns ValidateLongName.
                _longName = value;
                ValidateLongName();
            }
        }

        #region VHF Low
        /// <summary>
        /// The portable low and high setters of a band both rerun the same low-side validator,
        /// because the pair is judged together and its error is always shown on the Low property.
        /// </summary>
        [CompareProperty("Portable - VHF Low", 11, false)]
        [Field(FieldName = "VHF Low")]
        [DefaultValue("Low")]
        public string Portable_VHFLow
        {
            get
            {
                return _portable_VHFLow;
            }
            set
            {
                _portable_VHFLow = value;
                ValidatePortableVHFLow();
            }
        }

        [CompareProperty("Mobile - VHF Low", 91, false)]
        [Field(FieldName = "Mobile VHF Low")]
        [DefaultValue("5")]
        public string Mobile_VHFLow
        {
            get
            {
                return _mobile_VHFLow;
            }
            set
            {
                // Both mobile validators run so that an ordering error appears or clears whichever
                // side changed; that ordering error always sits on the Low property.
                _mobile_VHFLow = value;
                ValidateMobileVHFLow();
                ValidateMobileVHFHigh();
            }
        }
        #endregion VHF Low

        #region VMF High
        [CompareProperty("Portable - VHF High", 12, false)]
        [Field(FieldName = "VHF High")]
        [DefaultValue("High")]
        public string Portable_VHFHigh
        {
            get
            {
                return _portable_VHFHigh;
            }
            set
            {
                _portable_VHFHigh = value;
                ValidatePortableVHFLow();
            }
        }

        [CompareProperty("Mobile - VHF High", 92, false)]
        [Field(FieldName = "Mobile VHF High")]
        [DefaultValue("50")]
        public string Mobile_VHFHigh
        {
            get
            {
                return _mobile_VHFHigh;
            }
            set
            {
                // Same pair of validators as the low setter; a change to the high alone can create
                // or remove the ordering error on Mobile_VHFLow.
                _mobile_VHFHigh = value;
                ValidateMobileVHFLow();
                ValidateMobileVHFHigh();
            }
        }
        #endregion VHF High

        #region UHF Low
        [CompareProperty("Portable - UHF Low", 13, false)]
        [Field(FieldName = "UHF Low")]
        [DefaultValue("Low")]
        public string Portable_UHFLow
        {
            get
            {
                return _portable_UHFLow;
            }
            set
            {
                // Portable UHF is judged by the pair check alone; unlike VHF, a low of RF Safe
                // gets no separate pass.
                _portable_UHFLow = value;
                ValidatePortableUHFLow();
            }
        }

        [CompareProperty("Mobile - UHF Low", 93, false)]
        [Field(FieldName = "Mobile UHF Low")]
        [DefaultValue("5")]
        public string Mobile_UHFLow
        {
            get
            {
                return _mobile_UHFLow;
            }
            set
            {
                _mobile_UHFLow = value;
                // The High validator runs first here; Mobile_UHFLow still ends with the Low
                // validator's verdict, because that validator clears and rewrites it.
                ValidateMobileUHFHigh();
                ValidateMobileUHFLow();
            }
        }
        #endregion UHF Low

        #region UHF High
        [CompareProperty("Portable - UHF High", 14, false)]
        [Field(FieldName = "UHF High")]
        [DefaultValue("High")]
        public string Portable_UHFHigh
        {
            get
            {
                return _portable_UHFHigh;
            }
            set
            {
                _portable_UHFHigh = value;
                ValidatePortableUHFLow();
            }
        }

        [CompareProperty("Mobile - UHF High", 94, false)]
        [Field(FieldName = "Mobile UHF High")]
        [DefaultValue("50")]
        public string Mobile_UHFHigh
        {
            get
            {
                return _mobile_UHFHigh;
            }
            set
            {
                _mobile_UHFHigh = value;
                ValidateMobileUHFLow();
                ValidateMobileUHFHigh();
            }
        }
        #endregion UHF High

        #region Mobile 700 Low
        [CompareProperty("Portable - 700 MHz Low", 15, false)]
        [Field(FieldName = "700 Low")]
        [DefaultValue("Low")]
        public string Portable_700Low
        {
            get
            {
                return _portable_700Low;
            }
            set
            {
                _portable_700Low = value;
                ValidatePortable700Low();
            }
        }

        /// <summary>
        /// The 700 MHz mobile range is fixed at 2 to 30 by ValidateMobile700Low and
        /// ValidateMobile700High.
        /// </summary>
        [CompareProperty("Mobile - 700 MHz Low", 95, false)]
        [Field(FieldName = "Mobile 700 Low")]
        [DefaultValue("2")]
        public string Mobile_700Low
        {
            get
            {
                return _mobile_700Low;
            }
            set
            {
                _mobile_700Low = value;
                ValidateMobile700Low();
                ValidateMobile700High();
            }
        }
        #endregion Mobile 700 Low

        #region Mobile 700 High
        [CompareProperty("Portable - 700 MHz High", 16, false)]
        [Field(FieldName = "700 High")]
        [DefaultValue("High")]
        public string Portable_700High
        {
            get
            {
                return _portable_700High;
            }
            set
            {
                _portable_700High = value;
                ValidatePortable700Low();
            }
        }

        [CompareProperty("Mobile - 700 MHz High", 96, false)]
        [Field(FieldName = "Mobile 700 High")]
        [DefaultValue("30")]
        public string Mobile_700High
        {
            get
            {
                return _mobile_700High;
            }
            set
            {
                _mobile_700High = value;
                ValidateMobile700Low();
                ValidateMobile700High();
            }
        }
        #endregion Mobile 700 High

        #region Mobile 800 Low
        [CompareProperty("Portable - 800 MHz Low", 17, false)]
        [Field(FieldName = "800 Low")]
        [DefaultValue("Low")]
        public string Portable_800Low
        {
            get
            {
                return _portable_800Low;
            }
            set
            {
                _portable_800Low = value;
                ValidatePortable800Low();
            }
        }

        /// <summary>
        /// The 800 MHz mobile range is fixed at 2 to 35.
        /// </summary>
        [CompareProperty("Mobile - 800 MHz Low", 97, false)]
        [Field(FieldName = "Mobile 800 Low")]
        [DefaultValue("2")]
        public string Mobile_800Low
        {
            get
            {
                return _mobile_800Low;
            }
            set
            {
                _mobile_800Low = value;
                ValidateMobile800Low();
                ValidateMobile800High();
            }
        }
        #endregion Mobile 800 Low

        #region Mobile 800 High
        [CompareProperty("Portable - 800 MHz High", 18, false)]
        [Field(FieldName = "800 High")]
        [DefaultValue("High")]
        public string Portable_800High
        {
            get
            {
                return _portable_800High;
            }
            set
            {
                _portable_800High = value;
                ValidatePortable800Low();
            }
        }

        [CompareProperty("Mobile - 800 MHz High", 98, false)]
        [Field(FieldName = "Mobile 800 High")]
        [DefaultValue("35")]
        public string Mobile_800High
        {
            get
            {
                return _mobile_800High;
            }
            set
            {
                _mobile_800High = value;
                ValidateMobile800Low();
                ValidateMobile800High();
            }
        }
        #endregion Mobile 800 High

        #region Mobile 900 Low
        [CompareProperty("Portable - 900 MHz Low", 19, false)]
        [Field(FieldName = "900 Low")]
        [DefaultValue("Low")]
        public string Portable_900Low
        {
            get
            {
                return _portable_900Low;
            }
            set
            {
                _portable_900Low = value;
                ValidatePortable900Low();
            }
        }

        /// <summary>
        /// The 900 MHz mobile pair is not validated for EASYS, HORIZONIADEF or BEONSYS systems.
        /// </summary>
        [CompareProperty("Mobile - 900 MHz Low", 22, false)]
        [Field(FieldName = "Mobile 900 Low")]
        [DefaultValue("2")]
        public string Mobile_900Low
        {
            get
            {
                return _mobile_900Low;
            }
            set
            {
                _mobile_900Low = value;
                ValidateMobile900Low();
                ValidateMobile900High();
            }
        }
        #endregion Mobile 900 Low

        #region Mobile 900 High
        [CompareProperty("Portable - 900 MHz High", 20, false)]
        [Field(FieldName = "900 High")]
        [DefaultValue("High")]
        public string Portable_900High
        {
            get
            {
                return _portable_900High;
            }
            set
            {
                _portable_900High = value;
                ValidatePortable900Low();
            }
        }

        [CompareProperty("Mobile - 900 MHz High", 21, false)]
        [Field(FieldName = "Mobile 900 High")]
        [DefaultValue("35")]
        public string Mobile_900High
        {
            get
            {
                return _mobile_900High;
            }
            set
            {
                _mobile_900High = value;
                ValidateMobile900Low();
                ValidateMobile900High();
            }
        }
        #endregion Mobile 900 High

        /// <summary>
        /// Plain flags with no validation; SetDefaultValues and the constructor both set them to
        /// true.
        /// </summary>
        [CompareProperty("BackLight/LED", 4, false)]
        [DefaultValue(true)]
        public bool BackLightLED
        {
            get { return _backLightLED; }
            set { _backLightLED = value; }
        }

        [CompareProperty("Alert Tones", 5, false)]
        [DefaultValue(true)]
        public bool AlertTone
        {
            get { return _alertTone; }
            set { _alertTone = value; }
        }

        /// <summary>
        /// Validated by ValidatePowerLevel on every set; the constructor and SetDefaultValues both
        /// start it at MAX.
        /// </summary>
        [CompareProperty("Power Level", 6, false)]
        [Field(FieldName = "PowerLevel")]
        [DefaultValue("MAX")]
        public string PowerLevel
        {
            get
            {
                return _powerLevel;
            }
            set
            {
                _powerLevel = value;
                ValidatePowerLevel();
            }
        }

        /// <summary>
        /// The four radio option values have no validation; their defaults come from Constants in
        /// the constructor and SetDefaultValues.
        /// </summary>
        [CompareProperty("Mobile Radio Opt 1", 7, false)]
        public MobileRadio MobileRadioOption1V1
        {
            get { return _mobileRadioOption1V1; }
            set
            {
                _mobileRadioOption1V1 = value;
            }
        }

        [CompareProperty("Mobile Radio Opt 2", 8, false)]
        public MobileRadio MobileRadioOption2V1
        {
            get { return _mobileRadioOption2V1; }
            set
            {
                _mobileRadioOption2V1 = value;
            }
        }

        [CompareProperty("Portable Radio Opt 1", 9, false)]
        public Portableradio PortableRadioOption1V1
        {
            get { return _portableRadioOption1V1; }
            set
            {
                _portableRadioOption1V1 = value;
            }
        }

        [CompareProperty("Portable Radio Opt 2", 10, false)]
        public Portableradio PortableRadioOption2V1
        {
            get { return _portableRadioOption2V1; }
            set
            {
                _portableRadioOption2V1 = value;
            }
        }

        /// <summary>
        /// Read, together with SelectedEskValue, only by LoadSecurityKeys to decide IsHidden.
        /// </summary>
        [CompareProperty("Security Key", 37, false)]
        [DefaultValue("None")]
        public string SelectedEsk
        {
            get
            {
                return _selectedEsk;
            }
            set
            {
                _selectedEsk = value;
            }
        }

        [DefaultValue(0)]
        public long SelectedEskValue
        {
            get
            {
                return _selectedEskValue;
            }
            set
            {
                _selectedEskValue = value;
            }
        }

        /// <summary>
        /// Excluded from YAML; SelectedCustomScanRef carries the choice across save and load.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Custom Scan System")]
        [CompareProperty("Custom Scan List", 34, true, "Name")]
        public OptionsBase SelectedCustomScan
        {
            get { return _selectedCustomScan; }
            set
            {
                // RegisterEvent receives the new and previous option together with
                // ValidateCustomScan before the field is replaced, so the previous option is still
                // available to it.
                RegisterEvent(value, _selectedCustomScan, ValidateCustomScan);
                _selectedCustomScan = value;
                // The RefID is synced before validation runs, so a null selection stores 0.
                AssignRefIdOnSelectedCustom();
                ValidateCustomScan();
            }
        }

        public int SelectedCustomScanRef
        {
            get { return _selectedCustomScanRef; }
            set
            {
                // Setting the RefID resolves it to an option straight away when a personality is
                // present and its custom scan list is not empty.
                _selectedCustomScanRef = value;
                AssignSelectedCustomOnRefID();
            }
        }

        [DefaultValue(false)]
        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                _isHidden = value;
            }
        }

        /// <summary>
        /// A null child is rebuilt through CurrentPersonalityModel, which must be set whenever that
        /// happens.
        /// </summary>
        public EclipseProgrammableModel PortOpt1
        {
            get 
            {
                if (_portOpt1 == null)
                {
                    _portOpt1 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                    _portOpt1.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 1");
                    _portOpt1.ParentModel = this; 
                }

                return _portOpt1;
            }

            set
            {
                _portOpt1 = value;
            }
        }

        public EclipseProgrammableModel PortOpt2
        {
            get
            {
                if (_portOpt2 == null)
                {
                    _portOpt2 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                    _portOpt2.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 2");
                    _portOpt2.ParentModel = this;
                }

                return _portOpt2;
            }

            set
            {
                _portOpt2 = value;
            }
        }
        
        public EclipseProgrammableMobileModel MobOpt1
        {
            get
            {
                if (_mobOpt1 == null)
                {
                    _mobOpt1 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                    _mobOpt1.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 1");
                    _mobOpt1.ParentModel = this;
                }

                return _mobOpt1;
            }

            set
            {
                _mobOpt1 = value;
            }
        }

        public EclipseProgrammableMobileModel MobOpt2
        {
            get
            {
                if (_mobOpt2 == null)
                {
                    _mobOpt2 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                    _mobOpt2.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 2");
                    _mobOpt2.ParentModel = this;
                }
                return _mobOpt2;
            }

            set
            {
                _mobOpt2 = value;
            }
        }
        #endregion


        /// <summary>
        /// No setter or initializer in this class, so it yields null unless a subclass overrides
        /// it.
        /// </summary>
        public virtual SetModel SystemsSet
        {
            get;
        }

        #region ValidationFunctions

        #region Properties validations

        /// <summary>
        /// Validates PortableVHFLow
        /// </summary>
        private void ValidatePortableVHFLow()
        {
            if (null != CurrentPersonalityModel)
            {
                // The old error is removed first so that a corrected value clears it. A low of RF
                // Safe is never flagged, even when the high is blank or unknown; otherwise the
                // pair must pass IsValidatePortable. The error is tagged for both New and Legacy
                // radio handling.
                RemoveError("Portable_VHFLow");

                //validating for RF Safe only when VHF is supported
                if (Portable_VHFLow != "RF Safe" && !IsValidatePortable(Portable_VHFLow, Portable_VHFHigh) && _type!= ModelSystemType.OPENSKYSYS)
                {
                    SetDataError("Portable_VHFLow", "VHFLowMsg".Translate().ToString(), "VHFLow",
                        ErrorHandlingForRadios.New | ErrorHandlingForRadios.Legacy);
                }
            }
        }

        /// <summary>
        /// Validates Power Level
        /// </summary>
        private void ValidatePowerLevel()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("PowerLevel");

                // Only a non-null value that is neither MAX in any case nor accepted by
                // BRule.ValidateRange for 1 to 199 is flagged, so null never gets an error and
                // "max" passes through ToUpper.
                if (!BRule.ValidateRange(_powerLevel, 1, 199) && _powerLevel != null && _powerLevel.ToUpper() != "MAX")
                {
                    SetDataError("PowerLevel", "ValPowLvl".Translate().ToString(), "PwrLvltxt");
                }
            }
        }
        /// <summary>
        /// Validates PortableUHFLow
        /// </summary>
        private void ValidatePortableUHFLow()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("Portable_UHFLow");
                // A low of RF Safe passes only when the high is one of the five known levels.
                if (!IsValidatePortable(Portable_UHFLow, Portable_UHFHigh) && _type != ModelSystemType.OPENSKYSYS)
                {
                    SetDataError("Portable_UHFLow", "UHFHighMsg".Translate().ToString(), "UHFLow",
                        ErrorHandlingForRadios.New | ErrorHandlingForRadios.Legacy);
                }
            }
        }

        /// <summary>
        /// Validates Portable700Low
        /// </summary>
        private void ValidatePortable700Low()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("Portable_700Low");
                if (!IsValidatePortable(Portable_700Low, Portable_700High) && _type != ModelSystemType.OPENSKYSYS)
                {
                    SetDataError("Portable_700Low", "Mobile700HighMsg".Translate().ToString(), "SevenMLow",
                        ErrorHandlingForRadios.New | ErrorHandlingForRadios.Legacy);
                }
            }
        }

        /// <summary>
        /// Validates Portable800Low
        /// </summary>
        private void ValidatePortable800Low()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("Portable_800Low");
                if (!IsValidatePortable(Portable_800Low, Portable_800High) && _type != ModelSystemType.OPENSKYSYS)
                {
                    SetDataError("Portable_800Low", "Mobile800HighMsg".Translate().ToString(), "EightMLow",
                        ErrorHandlingForRadios.New | ErrorHandlingForRadios.Legacy);
                }
            }
        }

        /// <summary>
        /// Validates Portable900Low
        /// </summary>
        private void ValidatePortable900Low()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("Portable_900Low");

                // Besides OPENSKYSYS, the 900 MHz portable check is also skipped for EASYS and
                // HORIZONIADEF systems.
                if (!IsValidatePortable(Portable_900Low, Portable_900High) && (_type != ModelSystemType.EASYS &&
                    _type != ModelSystemType.HORIZONIADEF && _type != ModelSystemType.OPENSKYSYS))
                {
                    SetDataError("Portable_900Low", "Mobile900HighMsg".Translate().ToString(), "NineMLow",
                        ErrorHandlingForRadios.Legacy | ErrorHandlingForRadios.New);
                }
            }
        }

        /// <summary>
        /// Validates Tx power in common for System Portable Transmit Power
        /// </summary>
        /// <param name="_low"></param>
        /// <param name="_high"></param>
        /// <returns></returns>
        private bool IsValidatePortable(string _low, string _high)
        {
            // Ranks both values in the order RF Safe, Very Low, Low, Medium, High and returns true
            // only when the high ranks at or above the low, so Low with Medium gives true and High
            // with Low gives false. A null or unknown low, or an unknown high, falls through to
            // false; all comparisons are exact and case-sensitive.
            if ("RF Safe" == _low)
            {
                if ("RF Safe" == _high || "Very Low" == _high
                            || "Low" == _high
                            || "Medium" == _high
                            || "High" == _high
                            )
                    return true;
            }

            else if ("Very Low" == _low)
            {
                if ("Very Low" == _high
                            || "Low" == _high
                            || "Medium" == _high
                            || "High" == _high
                            )
                    return true;
            }

            else if ("Low" == _low)
            {
                if ("Low" == _high
                            || "Medium" == _high
                            || "High" == _high
                            )
                    return true;
            }

            else if ("Medium" == _low)
            {
                if ("Medium" == _high
                            || "High" == _high
                            )
                    return true;
            }

            else if ("High" == _low)
            {
                if ("High" == _high)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Validates MobileVHFLow
        /// </summary>
        private void ValidateMobileVHFLow()
        {
            // Mobile checks are skipped for BEONSYS here; OPENSKYSYS and a missing personality are
            // handled inside ValidateMobileTransmitPower.
            if (_type != ModelSystemType.BEONSYS)
            {
                int transmitPowerLowValue = 5;

                //To validate Mobile_VHFLow and Mobile_VHFHigh
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null
                    && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // The minimum drops from 5 to 2 when CommonFunctionalities.IsXLMobile accepts
                    // the active radio ID; the maximum stays at 50.
                    transmitPowerLowValue = 2;
                }

                // Low side: the Low value is range-checked, and any ordering error lands on
                // Mobile_VHFLow.
                ValidateMobileTransmitPower("Mobile_VHFLow", "Mobile_VHFHigh", _mobile_VHFLow, _mobile_VHFHigh,
                    "VHFLowTxt", "VHFLowTxt", transmitPowerLowValue, 50, "VHF");
            }
        }

        /// <summary>
        /// Validates MobileVHFHigh
        /// </summary>
        private void ValidateMobileVHFHigh()
        {
            if (_type != ModelSystemType.BEONSYS)
            {
                int transmitPowerLowValue = 5;

                //To validate Mobile_VHFLow and Mobile_VHFHigh
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null
                    && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    transmitPowerLowValue = 2;
                }

                // High side: the High value is range-checked against the same bounds; the ordering
                // error still goes to Mobile_VHFLow, and only if that property has no error yet.
                ValidateMobileTransmitPower("Mobile_VHFHigh", "Mobile_VHFLow", _mobile_VHFLow, _mobile_VHFHigh,
                    "VHFHighTxt", "VHFLowTxt", transmitPowerLowValue, 50, "VHF");
            }
        }

        /// <summary>
        /// Validates MobileUHFLow
        /// </summary>
        private void ValidateMobileUHFLow()
        {
            if (_type != ModelSystemType.BEONSYS)
            {
                int transmitPowerLowValue = 5;

                //To validate Mobile_UHFLow and Mobile_UHFHigh
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null
                    && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    transmitPowerLowValue = 2;
                }

                // Same XL-dependent minimum as VHF; range errors and ordering errors land on
                // Mobile_UHFLow.
                ValidateMobileTransmitPower("Mobile_UHFLow", "Mobile_UHFHigh", _mobile_UHFLow, _mobile_UHFHigh,
                    "UHFLowTxt", "UHFLowTxt", transmitPowerLowValue, 50, "UHF");
            }
        }

        /// <summary>
        /// Validates MobileUHFHigh
        /// </summary>
        private void ValidateMobileUHFHigh()
        {
            if (_type != ModelSystemType.BEONSYS)
            {
                int transmitPowerLowValue = 5;

                //To validate Mobile_UHFLow and Mobile_UHFHigh
                if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null
                    && CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    transmitPowerLowValue = 2;
                }

                // Range errors go to Mobile_UHFHigh, while ordering errors still go to
                // Mobile_UHFLow.
                ValidateMobileTransmitPower("Mobile_UHFHigh", "Mobile_UHFLow", _mobile_UHFLow, _mobile_UHFHigh,
                    "UHFHighTxt", "UHFLowTxt", transmitPowerLowValue, 50, "UHF");
            }
        }

        /// <summary>
        /// Validates Mobile700Low
        /// </summary>
        private void ValidateMobile700Low()
        {
            // Fixed range of 2 to 30 for 700 MHz, with no XL adjustment.
            if (_type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_700Low and Mobile_700High
                ValidateMobileTransmitPower("Mobile_700Low", "Mobile_700High", _mobile_700Low, _mobile_700High,
                    "SevenMLowTxt", "SevenMLowTxt", 2, 30, "700");
            }
        }

        /// <summary>
        /// Validates Mobile700High
        /// </summary>
        private void ValidateMobile700High()
        {
            // Range errors go to Mobile_700High; any ordering error goes to Mobile_700Low.
            if (_type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_700Low and Mobile_700High
                ValidateMobileTransmitPower("Mobile_700High", "Mobile_700Low", _mobile_700Low, _mobile_700High,
                    "SevenMHighTxt", "SevenMLowTxt", 2, 30, "700");
            }
        }

        /// <summary>
        /// Validates Mobile800Low
        /// </summary>
        private void ValidateMobile800Low()
        {
            // Fixed range of 2 to 35 for 800 MHz.
            if (_type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_800Low and Mobile_800High
                ValidateMobileTransmitPower("Mobile_800Low", "Mobile_800High", _mobile_800Low, _mobile_800High,
                    "UHFLowTxt", "UHFLowTxt", 2, 35, "800");
            }
        }

        /// <summary>
        /// Validates Mobile800High
        /// </summary>
        private void ValidateMobile800High()
        {
            // Range errors go to Mobile_800High; any ordering error goes to Mobile_800Low.
            if (_type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_800Low and Mobile_800High
                ValidateMobileTransmitPower("Mobile_800High", "Mobile_800Low", _mobile_800Low, _mobile_800High,
                    "UHFHighTxt", "UHFLowTxt", 2, 35, "800");
            }
        }

        /// <summary>
        /// Validates Mobile900Low
        /// </summary>
        private void ValidateMobile900Low()
        {
            // Also skipped for EASYS and HORIZONIADEF, matching the portable 900 MHz check.
            if (_type != ModelSystemType.EASYS && _type != ModelSystemType.HORIZONIADEF
                && _type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_900Low and Mobile_900High
                ValidateMobileTransmitPower("Mobile_900Low", "Mobile_900High", _mobile_900Low, _mobile_900High,
                    "NineMLowTxt", "NineMLowTxt", 2, 35, "900");
            }
        }

        /// <summary>
        /// Validates Mobile900High
        /// </summary>
        private void ValidateMobile900High()
        {
            // Range errors go to Mobile_900High; any ordering error goes to Mobile_900Low.
            if (_type != ModelSystemType.EASYS && _type != ModelSystemType.HORIZONIADEF 
                && _type != ModelSystemType.BEONSYS)
            {
                //To validate Mobile_900Low and Mobile_900High
                ValidateMobileTransmitPower("Mobile_900High", "Mobile_900Low", _mobile_900Low, _mobile_900High,
                    "NineMHighTxt", "NineMLowTxt", 2, 35, "900");
            }
        }
        #endregion Properties validations

        #region Instance validations
        /// <summary>
        /// Validates common for all System Mobile Transmit Power validations
        /// </summary>
        /// <param name="currentPropertyName"></param>
        /// <param name="propertyName"></param>
        /// <param name="valueLow"></param>
        /// <param name="valueHigh"></param>
        /// <param name="controlName"></param>
        /// <param name="lowControlName"></param>
        /// <param name="lowValue"></param>
        /// <param name="highValue"></param>
        /// <param name="textName"></param>
        private void ValidateMobileTransmitPower(string currentPropertyName, string propertyName, string valueLow, string valueHigh, string controlName, string lowControlName, int lowValue, int highValue, string textName)
        {
            // currentPropertyName is the field being checked and receives any range error; the
            // partner name is used only to place the ordering error.
            if (CurrentPersonalityModel != null && _type != ModelSystemType.OPENSKYSYS)
            {
                // Empty, null or non-numeric values count as 0 for the ordering check; the field
                // being edited gets the range error for text that is not a number.
                int minValue;
                int maxValue;
                int.TryParse(valueLow, out minValue);
                int.TryParse(valueHigh, out maxValue);
                // Which value gets range-checked follows controlName: a name containing High picks
                // valueHigh, any other name picks valueLow.
                string valueToCheck = controlName.Contains("High") ? valueHigh : valueLow;
                // propertyToUpdate is always the Low property of the pair: currentPropertyName
                // when it contains Low, otherwise the partner name.
                var propertyToUpdate = currentPropertyName.Contains("Low") ? currentPropertyName : propertyName;

                // Only this field's error is cleared; the partner keeps whatever error it has.
                RemoveError(currentPropertyName);

                // A blank value gets the range message, with lowValue and highValue filled into
                // the translated ValidRangeFromTo text.
                if (string.IsNullOrEmpty(valueToCheck))
                {
                    SetDataError(currentPropertyName, 
                        string.Format("ValidRangeFromTo".Translate().ToString(), lowValue, highValue), controlName);
                    return;
                }
                int checkValue;
                // Non-numeric or too-small values get the same range message and return early, so
                // a field out of range never reaches the ordering check.
                if (!int.TryParse(valueToCheck, out checkValue) || checkValue < lowValue)
                {
                    SetDataError(currentPropertyName, 
                        string.Format("ValidRangeFromTo".Translate().ToString(), lowValue, highValue), controlName);
                    return;
                }

                // Too large a value, e.g. 60 against the VHF maximum of 50, also returns with the
                // range message.
                if (checkValue > highValue)
                {
                    SetDataError(currentPropertyName, 
                        string.Format("ValidRangeFromTo".Translate().ToString(), lowValue, highValue), controlName);
                    return;
                }

                //if low is greater than high, throwing error.
                //setting new error for this property.
                if (minValue > maxValue && string.IsNullOrEmpty(HasPropertyError(propertyToUpdate)))
                {
                    // Trace with VHF low 40, high 10, range 5 to 50. Checking the low: 40 is in
                    // range, 40 > 10, and Mobile_VHFLow was just cleared, so the VHF ordering
                    // message is set there. Checking the high: 10 is in range, but Mobile_VHFLow
                    // already holds an error, so nothing is added. The same guard stops the high
                    // side from overwriting a range error already on the low field.
                    SetErrorForLowGreaterThanHigh(lowControlName, textName, propertyToUpdate);
                }
            }
        }

        /// <summary>
        /// Set the errors if Low is greater than highvallue
        /// </summary>
        /// <param name="lowControlName"></param>
        /// <param name="textName"></param>
        /// <param name="property"></param>
        private void SetErrorForLowGreaterThanHigh(string lowControlName, string textName, string property)
        {
            // Any existing error on the property is replaced; a textName other than the five bands
            // leaves the property with no error.
            RemoveError(property);
            switch (textName)
            {
                case "VHF":
                    SetDataError(property, "VHFLowMsg".Translate().ToString(), lowControlName);
                    break;

                case "UHF":
                    SetDataError(property, "UHFHighMsg".Translate().ToString(), lowControlName);
                    break;

                case "700":
                    SetDataError(property, "Mobile700HighMsg".Translate().ToString(), lowControlName);
                    break;

                case "800":
                    SetDataError(property, "Mobile800HighMsg".Translate().ToString(), lowControlName);
                    break;

                case "900":
                    SetDataError(property, "Mobile900HighMsg".Translate().ToString(), lowControlName);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Validates System Type
        /// </summary>
        public void ValidateType()
        {
            // An OPENSKYSYS system always carries this error while a personality is set; no other
            // type is handled here.
            if (null != CurrentPersonalityModel && _type == ModelSystemType.OPENSKYSYS)
            {
                RemoveError("Type");

                SetDataError("Type", string.Format("OpenskyErrMsg".Translate().ToString()),
                    "txtSysType");
            }
        }

        /// <summary>
        /// Validate system LongName text box 
        /// </summary>
        private void ValidateLongName()
        {
            if (null != CurrentPersonalityModel)
            {
                RemoveError("LongName");
                if (null != _longName)
                {
                    // Null, empty and whitespace-only names pass; any other text is flagged when
                    // CommonFunctionalities.AtleastOneAlphaNumeric returns false.
                    if ((_longName.Length > 0) && !string.IsNullOrWhiteSpace(_longName) && !CommonFunctionalities.AtleastOneAlphaNumeric(_longName))
                    {
                        SetDataError("LongName",
                           string.Format("LongNameError".Translate().ToString()), "SysLongname");
                    }
                }
            }
        }

		#endregion Instance validations

        /// <summary>
        /// Validates CustomScan
        /// </summary>
        public virtual void ValidateCustomScan()
        {
            if (null != CurrentPersonalityModel)
            {
                // GetOption is used, so nothing is checked when the personality has no custom scan
                // option.
                var customScan = CurrentPersonalityModel.GetOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
                if (customScan != null)
                {
                    // A selection no longer in the personality's list is dropped by writing the
                    // field directly, which keeps the setter's RegisterEvent and revalidation from
                    // running again. For a P25TRKSYS system the object is treated as a
                    // P25TrunkSystemModel, and its conventional priority system is rechecked when
                    // one is selected.
                    if (!customScan.CustomScanList.Contains(_selectedCustomScan))
                    {
                        _selectedCustomScan = null;
                    }
                    //Reapply on Conv Priority system ( P25 Trunk System)
                    if (Type == ModelSystemType.P25TRKSYS && ((P25TrunkSystemModel)this)._selectedConvPrioritySystem != null)
                    {
                        ((P25TrunkSystemModel)this).ValidateConvPrioritySystem();
                    }
                }
            }
        }
        #endregion ValidationFunctions

        #region Runbusiness override

        /// <summary>
        /// Override to Rerun business logic
        /// </summary>
        public override void RunBusinessRule()
        {
            // Base rules run first, then every field validator, then the four children; the child
            // getters rebuild any missing child through the personality.
            base.RunBusinessRule();

            ValidatePortableVHFLow();
            ValidatePortableUHFLow();
            ValidatePortable700Low();
            ValidatePortable800Low();
            ValidatePortable900Low();
            ValidateMobileVHFLow();
            ValidateMobileVHFHigh();
            ValidateMobileUHFLow();
            ValidateMobileUHFHigh();
            ValidateMobile700Low();
            ValidateMobile700High();
            ValidateMobile800Low();
            ValidateMobile800High();
            ValidateMobile900Low();
            ValidateMobile900High();
            ValidateLongName();
            ValidatePowerLevel();
            ValidateType();
            // The name check covers every system kind, not just this one; see ValidateName.
            ValidateName(this);

            PortOpt1.RunBusinessRule();
            PortOpt2.RunBusinessRule();
            MobOpt1.RunBusinessRule();
            MobOpt2.RunBusinessRule();
        }
        #endregion Runbusiness
       
        /// <summary>
        /// Sets Default Values
        /// </summary>
        public override void SetDefaultValues()
        {
            // Writes the backing fields directly, so no setter validation runs; the values match
            // the DefaultValue attributes on the matching properties.
            base.SetDefaultValues();

            _mobile_VHFHigh = "50";
            _mobile_VHFLow = "5";
            _mobile_UHFLow = "5";
            _mobile_UHFHigh = "50";
            _mobile_700Low = "2";
            _mobile_700High = "30";
            _mobile_800Low = "2";
            _mobile_800High = "35";
            _mobile_900Low = "2";
            _mobile_900High = "35";
            _portable_700Low = "Low";
            _portable_700High = "High";
            _portable_800Low = "Low";
            _portable_800High = "High";
            _portable_900Low = "Low";
            _portable_900High = "High";
            _portable_UHFLow = "Low";
            _portable_UHFHigh = "High";
            _portable_VHFLow = "Low";
            _portable_VHFHigh = "High";
            _backLightLED = true;
            _selectedEsk = "None";
            _alertTone = true;
            _powerLevel = "MAX";
            _mobileRadioOption1V1 = Constants.SystemMobileRadioOpt1V1;
            _mobileRadioOption2V1 = Constants.SystemMobileRadio2V1;
            _portableRadioOption1V1 = Constants.SystemPortableRadioOpt1V1;
            _portableRadioOption2V1 = Constants.SystemPortableRadio2V1;

            // The previous child models are replaced with new ones, not reset in place.
            if (CurrentPersonalityModel != null)
            {
                _portOpt1 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                _portOpt1.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 1");
                _portOpt1.ParentModel = this;

                _portOpt2 = (EclipseProgrammableModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableModel>(null, CurrentPersonalityModel, ElementName);
                _portOpt2.SetDefaultValuesForSystem(ElementName, "Portable Radio Opt 2");
                _portOpt2.ParentModel = this;

                _mobOpt1 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                _mobOpt1.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 1");
                _mobOpt1.ParentModel = this;

                _mobOpt2 = (EclipseProgrammableMobileModel)CurrentPersonalityModel.CreateElementModel<EclipseProgrammableMobileModel>(null, CurrentPersonalityModel, ElementName);
                _mobOpt2.SetDefaultValuesForSystem(ElementName, "Mobile Radio Opt 2");
                _mobOpt2.ParentModel = this;

                // Constructor gets called after CreateElementModel, hence assign EventAggregator here.
                SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
            }
            else
            {
                // Without a personality no aggregator is attached and the children get a null
                // personality.
                _portOpt1 = new EclipseProgrammableModel(ElementName, "Portable Radio Opt 1");
                _portOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
                _portOpt1.ParentModel = this;

                _portOpt2 = new EclipseProgrammableModel(ElementName, "Portable Radio Opt 2");
                _portOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
                _portOpt2.ParentModel = this;

                _mobOpt1 = new EclipseProgrammableMobileModel(ElementName, "Mobile Radio Opt 1");
                _mobOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
                _mobOpt1.ParentModel = this;

                _mobOpt2 = new EclipseProgrammableMobileModel(ElementName, "Mobile Radio Opt 2");
                _mobOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
                _mobOpt2.ParentModel = this;
            }
        }

		#region Methods

        /// <summary>
        /// Loads the security keys.
        /// </summary>
        /// <param name="securityDict">The security dictionary in Manage Personality.</param>
        public void LoadSecurityKeys(Dictionary<string, List<long>> securityDict)
        {
            // Hidden only when a key other than None is set and either the dictionary lacks that
            // key, or the value is non-zero and absent from the key's list. For example, a known
            // key with value 0 stays visible, the same key with value 5 not in its list is hidden,
            // and a key of None is always visible.
            _isHidden = ((_selectedEsk != null) && (_selectedEsk != "None"))
                    && ((!securityDict.ContainsKey(_selectedEsk)) || ((!securityDict[_selectedEsk].Contains(_selectedEskValue)) && (_selectedEskValue != 0)));
        }

        /// <summary>
        /// Assign Object to corresponding Reference based on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Base references come first, then the voice annunciation and custom scan selections,
            // and then each child in turn gets its personality, parent, RefID, name, references
            // and rules.
            base.AssignReferenceOnID();
            AssignVARef();
            AssignSelectedCustomOnRefID();
            PortOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
            PortOpt1.ParentModel = this;

            // A zero RefID becomes 1.
            if (PortOpt1.RefID == 0)
            {
                PortOpt1.RefID = PortOpt1.RefID + 1;
            }

            PortOpt1.ElementName = ElementName;
            PortOpt1.AssignReferenceOnID();
            // Each child's references are resolved before its rules run, so the rules see the
            // restored objects.
            PortOpt1.RunBusinessRule();

            PortOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
            PortOpt2.ParentModel = this;

            if (PortOpt2.RefID == 0)
            {
                // PortOpt2 is numbered after PortOpt1, e.g. 2 when PortOpt1 holds 1; an existing
                // non-zero RefID is kept.
                PortOpt2.RefID = PortOpt1.RefID + 1;
            }

            PortOpt2.ElementName = ElementName;
            PortOpt2.AssignReferenceOnID();
            PortOpt2.RunBusinessRule();

            MobOpt1.CurrentPersonalityModel = CurrentPersonalityModel;
            MobOpt1.ParentModel = this;

            if (MobOpt1.RefID == 0)
            {
                MobOpt1.RefID = MobOpt1.RefID + 1;
            }

            MobOpt1.ElementName = ElementName;
            MobOpt1.AssignReferenceOnID();
            MobOpt1.RunBusinessRule();

            MobOpt2.CurrentPersonalityModel = CurrentPersonalityModel;
            MobOpt2.ParentModel = this;

            if (MobOpt2.RefID == 0)
            {
                // The mobile pair is numbered the same way as the portable pair, starting from
                // MobOpt1.
                MobOpt2.RefID = MobOpt1.RefID + 1;
            }

            MobOpt2.ElementName = ElementName;
            MobOpt2.AssignReferenceOnID();
            MobOpt2.RunBusinessRule();
        }

        public void AssignVARef()
        {
            // Does nothing without a personality, a voice annunciation option, a current
            // selection, or a non-empty audio list on the first toggling event.
            if (CurrentPersonalityModel != null)
            {
                var voiceAnnunciation = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
                if (voiceAnnunciation != null)
                {
                    if (SelectedVA != null)
                    {
                        if (voiceAnnunciation.VATogglingEventsList != null && voiceAnnunciation.VATogglingEventsList.Any() && ((VATogglingEventModel)voiceAnnunciation.VATogglingEventsList[0]).AudioDataList != null && ((VATogglingEventModel)voiceAnnunciation.VATogglingEventsList[0]).AudioDataList.Any())
                        {
                            // Replaced by the entry with the same Index from the first toggling
                            // event's audio list; when no entry matches, SelectedVA becomes null.
                            SelectedVA = ((VATogglingEventModel)voiceAnnunciation.VATogglingEventsList[0]).AudioDataList.Where(a => a.Index == SelectedVA.Index).FirstOrDefault();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Assigns CustomScan list to selected CustomScan
        /// </summary>
        public void AssignSelectedCustomOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var customScanModel = CurrentPersonalityModel.CreateOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);

                if (customScanModel != null)
                {
                    // An empty list leaves the current selection unchanged.
                    if (customScanModel.CustomScanList.Any())
                    {
                        List <OptionsBase> selectedCustomScans = customScanModel.CustomScanList.Where(a => a.RefID == _selectedCustomScanRef).ToList();
                        // The first option whose RefID matches is taken; with no match the
                        // selection becomes null.
                        _selectedCustomScan = selectedCustomScans.Count > 0 ? selectedCustomScans[0] : null;
                        if (_selectedCustomScan != null)
                        {
                            // A found option is registered with ValidateCustomScan, with null
                            // passed as the previous option, and then validated.
                            RegisterEvent(_selectedCustomScan, null, ValidateCustomScan);
                            ValidateCustomScan();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns RefID of SelectedCustomScan
        /// </summary>
        public void AssignRefIdOnSelectedCustom()
        {
            // 0 stands for no selection, matching the value AssignSelectedCustomOnRefID looks up.
            _selectedCustomScanRef = (_selectedCustomScan == null) ? 0 : _selectedCustomScan.RefID;
        }
            
        public override void ValidateName<T>(T systems)
        {
            if (null != CurrentPersonalityModel)
            {                      
                // Systems of every listed kind are gathered into one list, so a name is checked
                // against all systems in the personality, whatever their kind.
                List<DataElementModel> systemsList = new List<DataElementModel>();
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<EDACSSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<BeOnSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<ConvSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<P25ConvSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<OpenSkySystemModel>());
                systemsList.AddRange(CurrentPersonalityModel.GetSystems<MCPTTSystemModel>());

                CurrentPersonalityModel.ValidateDataElementName(this, systemsList, 8);
            }
        }

        /// <summary>
        /// Hanlde File Chage mode message and assign VA Aselected details
        /// </summary>
        /// <param name="FileChangeMode"></param>
        public void Handle(VACFileChangeMode FileChangeMode)
        {
            // Nothing happens unless both a selection and a voice annunciation utility are
            // present.
            if (SelectedVA != null && VoiceAnnunciationUtility != null)
            {
                int index = SelectedVA.Index;
                var audioFiles = VoiceAnnunciationUtility.IAudioFiles;
                if (FileChangeMode == VACFileChangeMode.RefreshAvailableAudio)
                {
                    // On RefreshAvailableAudio the selection is swapped for the entry with the
                    // same Index; if none matches, the old selection stays.
                    foreach (var binData in audioFiles)
                    {
                        if (binData.Index == index)
                        {
                            // Assigning new binData as this is a new selection.
                            SelectedVA = binData;
                            break;
                        }
                    }
                }
                else if (FileChangeMode == VACFileChangeMode.FileChanged)
                {
                    // On FileChanged the selection is cleared; any other mode changes nothing.
                    SelectedVA = null;
                }
            }
        }

        internal override void UnRegisterAllEvents()
        {
            // Besides the base unregistering, the model leaves its aggregator; the
            // _systemEventAggregator field itself keeps its reference.
            base.UnRegisterAllEvents();
            if (null != _systemEventAggregator)
            {
                _systemEventAggregator.Unsubscribe(this);
            }
        }
        #endregion Local Methods
    }
}
