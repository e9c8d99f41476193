/*
 * Holds a portable radio's keypad layout and reports invalid combinations as data errors keyed by
 * property name. The layout covers one knob key, nineteen programmable keys, switches A–C, a
 * separate set of XG75PE switches A–C, and three voice-annunciation selections. Each setter stores
 * its value and then reruns one validator, so errors follow each edit at once. SetDefaultValues
 * instead writes the fields directly and runs every validator once through RunBusinessRule. Each
 * validator reads the active radio ID from CurrentPersonalityModel and does nothing while that
 * model is null. AssignVARef rebinds the voice selections to the entries held by the personality's
 * voice annunciation model, matching them by Index.
 */
namespace RPM2_Model
{
    using System;
    using System.Reflection;
    using RPM2_Utilities;
    using Jalvelin.PersonalityComparer.ModelComparer;
    using static RPM2_Utilities.Translator;
    using System.Yaml.Serialization;
    using System.Linq;
    using VoiceAnnunciationUtilities;

    /// <summary>
    /// This Class Defines the Model for Portable Radio System Keys.
    /// </summary>
    public class PortableRadioSystemKeysModel : ChildDataElementModel
    {
        #region Private Fields
        /// <summary>
        /// Private field for Key 1.
        /// </summary>
        private PortableSystemKnobKeys _key1;

        /// <summary>
        /// Private field for Key 2.
        /// </summary>
        private PortableSystemKeys _key2;

        /// <summary>
        /// Private field for Key 3.
        /// </summary>
        private PortableSystemKeys _key3;

        /// <summary>
        /// Private field for Key 4.
        /// </summary>
        private PortableSystemKeys _key4;

        /// <summary>
        /// Private field for Key 5.
        /// </summary>
        private PortableSystemKeys _key5;

        /// <summary>
        /// Private field for Key 6.
        /// </summary>
        private PortableSystemKeys _key6;

        /// <summary>
        /// Private field for Key 7.
        /// </summary>
        private PortableSystemKeys _key7;

        /// <summary>
        /// Private field for Key 8.
        /// </summary>
        private PortableSystemKeys _key8;

        /// <summary>
        /// Private field for Key 9.
        /// </summary>
        private PortableSystemKeys _key9;

        /// <summary>
        /// Private field for Key 10.
        /// </summary>
        private PortableSystemKeys _key10;

        /// <summary>
        /// Private field for Key 11.
        /// </summary>
        private PortableSystemKeys _key11;

        /// <summary>
        /// Private field for Key 12.
        /// </summary>
        private PortableSystemKeys _key12;

        /// <summary>
        /// Private field for Key 13.
        /// </summary>
        private PortableSystemKeys _key13;

        /// <summary>
        /// Private field for Key 14.
        /// </summary>
        private PortableSystemKeys _key14;

        /// <summary>
        /// Private field for Key 15.
        /// </summary>
        private PortableSystemKeys _key15;

        /// <summary>
        /// Private field for Key 16.
        /// </summary>
        private PortableSystemKeys _key16;

        /// <summary>
        /// Private field for Key 17.
        /// </summary>
        private PortableSystemKeys _key17;

        /// <summary>
        /// Private field for Key 18.
        /// </summary>
        private PortableSystemKeys _key18;

        /// <summary>
        /// Private field for Key 19.
        /// </summary>
        private PortableSystemKeys _key19;

        /// <summary>
        /// Private field for Key 20.
        /// </summary>
        private PortableSystemKeys _key20;

        /// <summary>
        /// Private field for Voice Annunciation SwitchA.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchA;

        /// <summary>
        /// Private field for Voice Annunciation SwitchB.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchB;

        /// <summary>
        /// Private field for Voice Annunciation SwitchC.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchC;

        /// <summary>
        /// Private field for Switch A.
        /// </summary>
        private PortableSystemSwitchKeys _switchA;

        /// <summary>
        /// Private field for Switch B.
        /// </summary>
        private PortableSystemSwitchKeys _switchB;

        /// <summary>
        /// Private field for Switch C.
        /// </summary>
        private PortableSystemSwitchCKeys _switchC;

        /// <summary>
        /// Private field for XG75PESwitchA.
        /// </summary>
        private XG75PEPortableSystemSwitchAKeys _xG75PESwitchA;

        /// <summary>
        /// Private field for XG75PESwitchB.
        /// </summary>
        private XG75PEPortableSystemSwitchBKeys _xG75PESwitchB;

        /// <summary>
        /// Private field for XG75PESwitchC.
        /// </summary>
        private XG75PEPortableSystemSwitchCKeys _xG75PESwitchC;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PortableRadioSystemKeysModel"/> class.
        /// </summary>
        public PortableRadioSystemKeysModel()
        {
            // The element name is assigned before defaulting, so it is already in place when
            // SetDefaultValues and RunBusinessRule run.
            this.ElementName = "Portable Radio Keypad Options";
            // If no personality model is attached yet, each validator and AssignVARef stops at its
            // null check. The defaults then raise no errors until RunBusinessRule is called again
            // with a model present.
            this.SetDefaultValues();
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the 1st Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key 1")]
        [CompareProperty("System Keys - key GRP", 1)]
        public PortableSystemKnobKeys Key1
        {
            get
            {
                return this._key1;
            }

            set
            {
                // Key1 uses the knob enum, not PortableSystemKeys, so ValidatePlayback never
                // checks it.
                this._key1 = value;
                // A knob change reruns the XG75PE switch check instead of ValidatePlayback. Errors
                // on Key2–Key20 are therefore not refreshed by this setter.
                this.XG75PEValidateSwitchABC();
            }
        }

        /// <summary>
        /// Gets or sets the 2nd Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key2")]
        [CompareProperty("System Keys - key EMER", 5)]
        public PortableSystemKeys Key2
        {
            get
            {
                return this._key2;
            }

            set
            {
                this._key2 = value;
                // Every Key2–Key20 setter calls ValidatePlayback, which clears and recomputes the
                // errors of all nineteen keys, not only this one. Setting one key can therefore
                // also remove or re-add errors on the others.
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 3rd Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key3")]
        [CompareProperty("System Keys - key OPT1", 9)]
        public PortableSystemKeys Key3
        {
            get
            {
                return this._key3;
            }

            set
            {
                this._key3 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 4th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key4")]
        [CompareProperty("System Keys - key MON CLR", 10)]
        public PortableSystemKeys Key4
        {
            get
            {
                return this._key4;
            }

            set
            {
                this._key4 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 5th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key5")]
        [CompareProperty("System Keys - key PTT", 11)]
        public PortableSystemKeys Key5
        {
            get
            {
                return this._key5;
            }

            set
            {
                this._key5 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 6th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key6")]
        [CompareProperty("System Keys - key SYS UP", 12)]
        public PortableSystemKeys Key6
        {
            get
            {
                return this._key6;
            }

            set
            {
                this._key6 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 7th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key7")]
        [CompareProperty("System Keys - key MENU", 13)]
        public PortableSystemKeys Key7
        {
            get
            {
                return this._key7;
            }

            set
            {
                this._key7 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 8th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key8")]
        [CompareProperty("System Keys - key SYS DWN", 14)]
        public PortableSystemKeys Key8
        {
            get
            {
                return this._key8;
            }

            set
            {
                this._key8 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 9th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key9")]
        [CompareProperty("System Keys - key SYS", 15)]
        public PortableSystemKeys Key9
        {
            get
            {
                return this._key9;
            }

            set
            {
                this._key9 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 10th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key10")]
        [CompareProperty("System Keys - key GRP", 16)]
        public PortableSystemKeys Key10
        {
            get
            {
                return this._key10;
            }

            set
            {
                this._key10 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 11th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key11")]
        [CompareProperty("System Keys - key SCAN", 17)]
        public PortableSystemKeys Key11
        {
            get
            {
                return this._key11;
            }

            set
            {
                this._key11 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 12th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key12")]
        [CompareProperty("System Keys - key PRIVATE", 18)]
        public PortableSystemKeys Key12
        {
            get
            {
                return this._key12;
            }

            set
            {
                this._key12 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 13th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key13")]
        [CompareProperty("System Keys - key13", 19)]
        public PortableSystemKeys Key13
        {
            get
            {
                return this._key13;
            }

            set
            {
                this._key13 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 14th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key14")]
        [CompareProperty("System Keys - key SCAN ADD", 20)]
        public PortableSystemKeys Key14
        {
            get
            {
                return this._key14;
            }

            set
            {
                this._key14 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 15th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key15")]
        [CompareProperty("System Keys - key STATUS", 21)]
        public PortableSystemKeys Key15
        {
            get
            {
                return this._key15;
            }

            set
            {
                this._key15 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 16th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key16")]
        [CompareProperty("System Keys - key MSG", 22)]
        public PortableSystemKeys Key16
        {
            get
            {
                return this._key16;
            }

            set
            {
                this._key16 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 17th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key17")]
        [CompareProperty("System Keys - key SCAN DEL", 23)]
        public PortableSystemKeys Key17
        {
            get
            {
                return this._key17;
            }

            set
            {
                this._key17 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 18th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key18")]
        [CompareProperty("System Keys - key PHONE", 24)]
        public PortableSystemKeys Key18
        {
            get
            {
                return this._key18;
            }

            set
            {
                this._key18 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 19th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key19")]
        [CompareProperty("System Keys - key DISPLAY", 25)]
        public PortableSystemKeys Key19
        {
            get
            {
                return this._key19;
            }

            set
            {
                this._key19 = value;
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the 20th Keypad Option Name.
        /// </summary>
        [Field(FieldName = "Key20")]
        [CompareProperty("System Keys - key INDV", 26)]
        public PortableSystemKeys Key20
        {
            get
            {
                return this._key20;
            }

            set
            {
                this._key20 = value;
                // Key20 is the last key ValidatePlayback checks; its error is tied to the control
                // named cmbSharp.
                this.ValidatePlayback();
            }
        }

        /// <summary>
        /// Gets or sets the Switch No.1 Option Name.
        /// </summary>
        [Field(FieldName = "Switch A")]
        [CompareProperty("System Keys - Switch A", 2)]
        public PortableSystemSwitchKeys SwitchA
        {
            get
            {
                return this._switchA;
            }

            set
            {
                this._switchA = value;
                // SwitchA and SwitchB share one validator because its rule concerns the two being
                // Blank together. Changing either one clears and rechecks the errors of both.
                this.ValidateSwitchAB();
            }
        }

        /// <summary>
        /// Gets or sets the Switch No.2 Option Name.
        /// </summary>
        [Field(FieldName = "Switch B")]
        [CompareProperty("System Keys - Switch B", 3)]
        public PortableSystemSwitchKeys SwitchB
        {
            get
            {
                return this._switchB;
            }

            set
            {
                this._switchB = value;
                // Same validator as SwitchA, so the pair is always rechecked together whichever
                // switch changes.
                this.ValidateSwitchAB();
            }
        }

        /// <summary>
        /// Gets or sets the Switch No.3 Option Name.
        /// </summary>
        [Field(FieldName = "Switch C")]
        [CompareProperty("System Keys - Switch C", 4)]
        public PortableSystemSwitchCKeys SwitchC
        {
            get
            {
                return this._switchC;
            }

            set
            {
                // No validation runs here; none of the validators in this class read SwitchC.
                this._switchC = value;
            }
        }

        /// <summary>
        /// Gets or sets the Voice Annunciation Selected for SwitchA.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchA
        {
            get { return this._selectedVAForSwitchA; }
            // The setter stores the reference as given. AssignVARef may later replace it with the
            // instance from the voice annunciation model that has the same Index, or set it to
            // null when no entry has that Index.
            set { this._selectedVAForSwitchA = value; }
        }

        /// <summary>
        /// Gets the Property for Annunciation combobox for SwitchA.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (A)", 6)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVANameForSwitchA
        {
            get
            {
                // Starts empty, so a null selection yields an empty string rather than a null.
                string strData = string.Empty;
                if (this._selectedVAForSwitchA != null)
                {
                    // Index, a space, then Name; for example Index 3 and Name "Alert" give "3
                    // Alert". The value is derived only, excluded from YAML serialization, but it
                    // is still what CompareProperty compares.
                    strData = this._selectedVAForSwitchA.Index + " " + this._selectedVAForSwitchA.Name;
                }

                return strData;
            }
        }

        /// <summary>
        /// Gets or sets the Voice Annunciation Selected for SwitchB.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchB
        {
            get { return this._selectedVAForSwitchB; }
            // Same storage rules as SelectedVAForSwitchA; AssignVARef may rebind or clear it.
            set { this._selectedVAForSwitchB = value; }
        }

        /// <summary>
        /// Gets the Property for Annunciation combobox for SwitchB.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (B)", 7)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVANameForSwitchB
        {
            get
            {
                string strData = string.Empty;
                if (this._selectedVAForSwitchB != null)
                {
                    // Same formatting as switch A: Index, a space and Name, or empty when nothing
                    // is selected.
                    strData = this._selectedVAForSwitchB.Index + " " + this._selectedVAForSwitchB.Name;
                }

                return strData;
            }
        }

        /// <summary>
        /// Gets or sets the Voice Annunciation Selected for SwitchC.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchC
        {
            get { return this._selectedVAForSwitchC; }
            // Same storage rules as SelectedVAForSwitchA; AssignVARef may rebind or clear it.
            set { this._selectedVAForSwitchC = value; }
        }

        /// <summary>
        /// Gets the Property for Annunciation combobox for SwitchC.
        /// </summary>
        [CompareProperty("System Keys - Voice Annunciation (C)", 8)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVANameForSwitchC
        {
            get
            {
                string strData = string.Empty;
                if (this._selectedVAForSwitchC != null)
                {
                    // Same formatting as switch A: Index, a space and Name, or empty when nothing
                    // is selected.
                    strData = this._selectedVAForSwitchC.Index + " " + this._selectedVAForSwitchC.Name;
                }

                return strData;
            }
        }

        /// <summary>
        /// Gets or sets the XG-75PE SwitchA.
        /// </summary>
        [Field(FieldName = "Switch A")]
        public XG75PEPortableSystemSwitchAKeys XG75PESwitchA
        {
            get
            {
                return this._xG75PESwitchA;
            }

            set
            {
                this._xG75PESwitchA = value;
                // All three XG75PE setters run the same three-way check, because a change to any
                // one switch can create or resolve a duplicate or break the group rule. This
                // property carries the same Field name, "Switch A", as SwitchA.
                this.XG75PEValidateSwitchABC();
            }
        }

        /// <summary>
        /// Gets or sets the XG-75PE SwitchB.
        /// </summary>
        [Field(FieldName = "Switch B")]
        public XG75PEPortableSystemSwitchBKeys XG75PESwitchB
        {
            get
            {
                return this._xG75PESwitchB;
            }

            set
            {
                this._xG75PESwitchB = value;
                // Reruns the full three-way check; an error set earlier on switch A or C can
                // disappear when B changes.
                this.XG75PEValidateSwitchABC();
            }
        }

        /// <summary>
        /// Gets or sets the XG-75PE SwitchC.
        /// </summary>
        [Field(FieldName = "Switch C")]
        public XG75PEPortableSystemSwitchCKeys XG75PESwitchC
        {
            get
            {
                return this._xG75PESwitchC;
            }

            set
            {
                this._xG75PESwitchC = value;
                // Reruns the full three-way check, which also resets any undefined value of this
                // field to Blank on the XG100pe series portable.
                this.XG75PEValidateSwitchABC();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used to Validate Switch A and Switch B.
        /// </summary>
        private void ValidateSwitchAB()
        {
            // While no personality model is attached, nothing is validated and existing SwitchA
            // and SwitchB errors stay as they are.
            if (CurrentPersonalityModel != null)
            {
                // Both errors are cleared before rechecking, so a pair that has become valid loses
                // its earlier errors.
                this.RemoveError("SwitchA");
                this.RemoveError("SwitchB");
                // The error is tagged with a flag set built by bitwise OR, naming the XG75 and
                // XG100 radio families the message applies to.
                ErrorHandlingForRadios errorOccurredIn = ErrorHandlingForRadios.XG75 | ErrorHandlingForRadios.XG75E | ErrorHandlingForRadios.XG75pe | ErrorHandlingForRadios.XG100PA | ErrorHandlingForRadios.XG100PP | ErrorHandlingForRadios.XG100pe;
                // The outer two checks skip the XG100p series and XG100pe series portables. The
                // innermost check then requires the XG100p portable or XG100pe series ID before
                // any error is set.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100pSeriesPortable))
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100peSeriesPortable))
                    {
                        // Only both switches Blank at once is an error; a single Blank switch is
                        // accepted.
                        if (this._switchA == PortableSystemSwitchKeys.Blank && this._switchB == PortableSystemSwitchKeys.Blank)
                        {
                            if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100pPortable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100peSeriesPortable))
                            {
                                // Both switches get the same InvalidKeyFormat message, each tied
                                // to its own control, cmbA or cmbB.
                                this.SetDataError("SwitchA", Translate.Translate("InvalidKeyFormat").ToString(), "cmbA", errorOccurredIn);
                                this.SetDataError("SwitchB", Translate.Translate("InvalidKeyFormat").ToString(), "cmbB", errorOccurredIn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to validate the switch A and B for XG-75/XG-75E/XG-75pe/XG-100pA/XG-100pP/XG-100pe.
        /// </summary>
        public void XG75PEValidateSwitchABC()
        {
            // Same null guard as the other validators: without a personality model no errors are
            // cleared or set.
            if (this.CurrentPersonalityModel != null)
            {
                var errorOccurredInXG75 = ErrorHandlingForRadios.XG75 | ErrorHandlingForRadios.XG75E | ErrorHandlingForRadios.XG75pe | ErrorHandlingForRadios.XG100PA | ErrorHandlingForRadios.XG100PP | ErrorHandlingForRadios.XG100pe;
                // Starts true and becomes false only when all three group positions are selected
                // together. If it is still true inside the group check, all three switches are
                // flagged.
                var positionOfABCSame = true;
                // All three XG75PE errors are cleared first, so each run reflects only the current
                // values. A switch can be flagged by more than one check below.
                this.RemoveError("XG75PESwitchA");
                this.RemoveError("XG75PESwitchB");
                this.RemoveError("XG75PESwitchC");
                // The XG75PE checks run only for the XG100pe series portable; for other radios
                // these three switches are not validated.
                if (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100peSeriesPortable))
                {
                    // Any integer value outside the enum's members is reset to Blank. This writes
                    // the field directly, so no setter or recursive validation runs.
                    if (!Enum.IsDefined(typeof(XG75PEPortableSystemSwitchAKeys), this._xG75PESwitchA))
                    {
                        this._xG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Blank;
                    }

                    if (!Enum.IsDefined(typeof(XG75PEPortableSystemSwitchBKeys), this._xG75PESwitchB))
                    {
                        this._xG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Blank;
                    }

                    if (!Enum.IsDefined(typeof(XG75PEPortableSystemSwitchCKeys), this._xG75PESwitchC))
                    {
                        this._xG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Blank;
                    }

                    //Check for the SwitchA Duplicates with Switch B
                    if (this._xG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Blank && this._xG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Blank && Convert.ToString(this._xG75PESwitchA) == Convert.ToString(this._xG75PESwitchB))
                    {
                        // The three switch enums are different types, so duplicates are found by
                        // comparing member names as strings. For example, A and B both set to
                        // members with the same name flag both switches, with that name put in
                        // front of the XG75pePositionsOfABC message. Blank on either side is
                        // excluded first.
                        this.SetDataError("XG75PESwitchA", Convert.ToString(this._xG75PESwitchA) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEA", errorOccurredInXG75);
                        this.SetDataError("XG75PESwitchB", Convert.ToString(this._xG75PESwitchB) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEB", errorOccurredInXG75);
                    }

                    //Check for the SwitchA Duplicates with Switch C
                    if (this._xG75PESwitchA != XG75PEPortableSystemSwitchAKeys.Blank && this._xG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Blank && Convert.ToString(this._xG75PESwitchA) == Convert.ToString(this._xG75PESwitchC))
                    {
                        // Same name comparison for switches A and C; a value repeated on all three
                        // switches is flagged by all three pair checks.
                        this.SetDataError("XG75PESwitchA", Convert.ToString(this._xG75PESwitchA) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEA", errorOccurredInXG75);
                        this.SetDataError("XG75PESwitchC", Convert.ToString(this._xG75PESwitchC) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEC", errorOccurredInXG75);
                    }

                    //Check for the SwitchC Duplicates with Switch B
                    if (this._xG75PESwitchC != XG75PEPortableSystemSwitchCKeys.Blank && this._xG75PESwitchB != XG75PEPortableSystemSwitchBKeys.Blank && Convert.ToString(this._xG75PESwitchB) == Convert.ToString(this._xG75PESwitchC))
                    {
                        // Same name comparison for switches B and C; these errors go on the B and
                        // C controls.
                        this.SetDataError("XG75PESwitchB", Convert.ToString(this._xG75PESwitchB) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEB", errorOccurredInXG75);
                        this.SetDataError("XG75PESwitchC", Convert.ToString(this._xG75PESwitchC) + Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbXG75PEC", errorOccurredInXG75);
                    }

                    // TalkPermit on A, PrimSecTalkPermit on B and CriticalData on C form a group.
                    // The group check is entered as soon as any one of them is selected.
                    if (this._xG75PESwitchA == XG75PEPortableSystemSwitchAKeys.TalkPermit || this._xG75PESwitchB == XG75PEPortableSystemSwitchBKeys.PrimSecTalkPermit || this._xG75PESwitchC == XG75PEPortableSystemSwitchCKeys.CriticalData)
                    {
                        // A=TalkPermit, B=PrimSecTalkPermit and C=CriticalData clear the flag, so
                        // no error is raised. A=TalkPermit with B Blank leaves it true, and all
                        // three switches get the PositionsOfABC error.
                        if (this._xG75PESwitchA == XG75PEPortableSystemSwitchAKeys.TalkPermit && this._xG75PESwitchB == XG75PEPortableSystemSwitchBKeys.PrimSecTalkPermit && this._xG75PESwitchC == XG75PEPortableSystemSwitchCKeys.CriticalData)
                        {
                            positionOfABCSame = false;

                        }
                            //Check for the Switch A, B and C must have the same position selected
                        if (positionOfABCSame)
                        {
                            this.SetDataError("XG75PESwitchA", Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEA", errorOccurredInXG75);
                            this.SetDataError("XG75PESwitchB", Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEB", errorOccurredInXG75);
                            this.SetDataError("XG75PESwitchC", Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEC", errorOccurredInXG75);
                        }
                    }
                }

                // This block sets the SwitchA/SwitchB blank-pair error with the XG75 flag set.
                // Unlike ValidateSwitchAB, it does not clear SwitchA or SwitchB errors first;
                // those are removed only there.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100pPortable) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100peSeriesPortable))
                {
                    // Reads SwitchB through its getter, which returns the same field as _switchB,
                    // so the result is the same as reading the field.
                    if (this._switchA == PortableSystemSwitchKeys.Blank && this.SwitchB == PortableSystemSwitchKeys.Blank)
                    {
                        if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100pPortable) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100peSeriesPortable))
                        {
                            this.SetDataError("SwitchA", Translate.Translate("InvalidKeyFormat").ToString(), "cmbA", errorOccurredInXG75);
                            this.SetDataError("SwitchB", Translate.Translate("InvalidKeyFormat").ToString(), "cmbB", errorOccurredInXG75);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to Validate the Compatibility of Portable System Key with this radio.
        /// </summary>
        public void ValidatePlayback()
        {
            // Without a personality model, neither the clearing nor the checks run, and earlier
            // key errors remain.
            if (CurrentPersonalityModel != null)
            {
                // Clear the Tool-Tip Errors
                this.RemoveError("Key2");
                this.RemoveError("Key3");
                this.RemoveError("Key4");
                this.RemoveError("Key5");
                this.RemoveError("Key6");
                this.RemoveError("Key7");
                this.RemoveError("Key8");
                this.RemoveError("Key9");
                this.RemoveError("Key10");
                this.RemoveError("Key11");
                this.RemoveError("Key12");
                this.RemoveError("Key13");
                this.RemoveError("Key14");
                this.RemoveError("Key15");
                this.RemoveError("Key16");
                this.RemoveError("Key17");
                this.RemoveError("Key18");
                this.RemoveError("Key19");
                this.RemoveError("Key20");
                // All nineteen key errors have been cleared at this point. For radios other than
                // the XG25 portable and its ATEX variant, this method therefore only removes
                // errors.
                int radioId = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                // Only the XG25 portable and XG25 ATEX restrict PLAYBACK. Any of Key2–Key20 set to
                // PLAYBACK gets the XG25DoesNotSupportPlayback message on that key.
                if (radioId == Convert.ToInt32(Radios.XG25Portable) || radioId == Convert.ToInt32(Radios.XG25PortableATEX))
                {
                    // The error is tagged for both XG25 variants through a bitwise OR of their
                    // flags.
                    ErrorHandlingForRadios errorOccurredIn = ErrorHandlingForRadios.XG25 | ErrorHandlingForRadios.XG25ATEX;
                    // For example, Key2 = PLAYBACK on an XG25 sets an error on "Key2" tied to
                    // control cmbEmer. Each key is checked on its own, so several keys can be
                    // flagged in one pass.
                    if (this._key2 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key2", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbEmer", errorOccurredIn);
                    }

                    if (this._key3 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key3", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbOPT1", errorOccurredIn);
                    }

                    if (this._key4 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key4", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbCLR", errorOccurredIn);
                    }

                    if (this._key5 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key5", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "Key5", errorOccurredIn);
                    }

                    if (this._key6 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key6", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbUP", errorOccurredIn);
                    }

                    if (this._key7 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key7", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbMenu", errorOccurredIn);
                    }

                    if (this._key8 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key8", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbDown", errorOccurredIn);
                    }

                    if (this._key9 == PortableSystemKeys.PLAYBACK)
                    {
                        // From Key9 onward, the control names run cmbOne through cmbNine for Key9
                        // to Key17.
                        this.SetDataError("Key9", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbOne", errorOccurredIn);
                    }

                    if (this._key10 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key10", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbTwo", errorOccurredIn);
                    }

                    if (this._key11 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key11", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbThree", errorOccurredIn);
                    }

                    if (this._key12 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key12", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbFour", errorOccurredIn);
                    }

                    if (this._key13 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key13", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbFive", errorOccurredIn);
                    }

                    if (this._key14 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key14", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbSix", errorOccurredIn);
                    }

                    if (this._key15 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key15", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbSeven", errorOccurredIn);
                    }

                    if (this._key16 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key16", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbEight", errorOccurredIn);
                    }

                    if (this._key17 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key17", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbNine", errorOccurredIn);
                    }

                    if (this._key18 == PortableSystemKeys.PLAYBACK)
                    {
                        // The last three keys map to controls cmbAst, cmbZero and cmbSharp.
                        this.SetDataError("Key18", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbAst", errorOccurredIn);
                    }

                    if (this._key19 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key19", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbZero", errorOccurredIn);
                    }

                    if (this._key20 == PortableSystemKeys.PLAYBACK)
                    {
                        this.SetDataError("Key20", Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbSharp", errorOccurredIn);
                    }
                }
            } 
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is used to set the Default values for this model.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults run first. The fields below are then written directly, bypassing the
            // setters, so no validator runs against a partly set model.
            base.SetDefaultValues();
            // Switches start Blank. On a radio that meets ValidateSwitchAB's radio conditions, two
            // Blank switches produce the InvalidKeyFormat error once RunBusinessRule runs.
            this._switchA = PortableSystemSwitchKeys.Blank;
            this._switchB = PortableSystemSwitchKeys.Blank;
            this._switchC = PortableSystemSwitchCKeys.Blank;
            // Key defaults follow each key's CompareProperty label, for example Key2 EMER, Key9
            // SYS and Key11 SCAN. Key13, labelled key13, defaults to Blank.
            this._key1 = PortableSystemKnobKeys.GRP;
            this._key2 = PortableSystemKeys.EMER;
            this._key3 = PortableSystemKeys.Opt1Opt;
            this._key4 = PortableSystemKeys.ClearMon;
            this._key5 = PortableSystemKeys.PTT;
            this._key6 = PortableSystemKeys.UpSys;
            this._key7 = PortableSystemKeys.MENU;
            this._key8 = PortableSystemKeys.DwnSys;
            this._key9 = PortableSystemKeys.SYS;
            this._key10 = PortableSystemKeys.GRP;
            this._key11 = PortableSystemKeys.SCAN;
            this._key12 = PortableSystemKeys.PRIVATE;
            this._key13 = PortableSystemKeys.Blank;
            this._key14 = PortableSystemKeys.SCANADD;
            this._key15 = PortableSystemKeys.STATUS;
            this._key16 = PortableSystemKeys.MSG;
            this._key17 = PortableSystemKeys.SCANDEL;
            this._key18 = PortableSystemKeys.PHONE;
            this._key19 = PortableSystemKeys.Disp;
            this._key20 = PortableSystemKeys.INDV;
            // No voice annunciation is selected by default, so the three name properties return
            // empty strings and AssignVARef leaves the selections null.
            this._selectedVAForSwitchA = null;
            this._selectedVAForSwitchB = null;
            this._selectedVAForSwitchC = null;
            // XG75PE switches start Blank, which passes the duplicate and group checks because
            // Blank is excluded from both.
            this._xG75PESwitchA = XG75PEPortableSystemSwitchAKeys.Blank;
            this._xG75PESwitchB = XG75PEPortableSystemSwitchBKeys.Blank;
            this._xG75PESwitchC = XG75PEPortableSystemSwitchCKeys.Blank;
            // Called last, so the complete default state is validated in one pass and the voice
            // selections are rebound.
            this.RunBusinessRule();
        }

        /// <summary>
        /// This method is used to run some of the business rules for this model.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Order: base rules, the SwitchA/SwitchB pair, the XG75PE switches, key playback, then
            // voice rebinding. XG75PEValidateSwitchABC can add SwitchA/SwitchB errors after
            // ValidateSwitchAB has cleared them, and it can reset undefined XG75PE values to Blank
            // before later steps run.
            base.RunBusinessRule();
            this.ValidateSwitchAB();
            this.XG75PEValidateSwitchABC();
            this.ValidatePlayback();
            // Rebinding runs last; it only replaces or clears selection references and sets no
            // errors.
            this.AssignVARef();
        }

        /// <summary>
        /// This method is assigns the reference of VoiceAnnunciation to XG Portable.
        /// </summary>
        public void AssignVARef()
        {
            if (CurrentPersonalityModel != null)
            {
                // The voice annunciation model is looked up from the personality on every call. If
                // it is missing, or its toggling list is null or empty, the selections are left
                // unchanged.
                VoiceAnnunciationModel voiceAnnouncimentModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationViewModel);
                if (voiceAnnouncimentModel != null && voiceAnnouncimentModel.VATogglingEventsList != null && voiceAnnouncimentModel.VATogglingEventsList.Count > 0)
                {
                    // Only the first toggling event's AudioDataList is used as the source for all
                    // three switches. A null or empty list leaves the selections unchanged.
                    if ((voiceAnnouncimentModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList != null && (voiceAnnouncimentModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Count > 0)
                    {
                        if (_selectedVAForSwitchA != null)
                        {
                            // The held reference is replaced with the list's own entry that has
                            // the same Index. If no entry matches, FirstOrDefault returns null and
                            // the selection is cleared. For example, a selection with Index 4
                            // against a list holding Index 1–3 becomes null, and
                            // SelectedVANameForSwitchA then returns an empty string.
                            this._selectedVAForSwitchA = (voiceAnnouncimentModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.FirstOrDefault(a => a.Index == this._selectedVAForSwitchA.Index);
                        }
                        if (_selectedVAForSwitchB != null)
                        {
                            // Same rebinding by Index for switch B; a null selection is skipped
                            // and stays null.
                            this._selectedVAForSwitchB = (voiceAnnouncimentModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.FirstOrDefault(a => a.Index == this._selectedVAForSwitchB.Index);
                        }
                        if (_selectedVAForSwitchC != null)
                        {
                            // Same rebinding by Index for switch C; a selection with no matching
                            // Index is set to null.
                            this._selectedVAForSwitchC = (voiceAnnouncimentModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.FirstOrDefault(a => a.Index == this._selectedVAForSwitchC.Index);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
