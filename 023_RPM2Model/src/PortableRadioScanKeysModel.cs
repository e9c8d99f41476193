/*
 * Holds the scan-key and switch assignments of a portable radio's keypad options as one child
 * element of a personality, with defaults filled in when the object is built. Each key or switch
 * setter stores the value and then reruns the check that governs it. Numbered keys 2 to 11 rerun
 * the playback check, SwitchA and SwitchB rerun the ADM pair check, and Key1 and the three XG75PE
 * switches rerun the XG75PE switch check. Each check first removes the errors it owns and then
 * records new ones through SetDataError, depending on the active radio ID in the personality
 * synopsis. RunBusinessRule runs all three checks and then re-links the voice annunciation
 * selections for switches A, B and C to entries in the personality's voice annunciation model.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Linq;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

namespace RPM2_Model
{
    public class PortableRadioScanKeysModel : ChildDataElementModel
    {
        /// <summary>
        /// The element name is set first, and then SetDefaultValues fills the backing fields.
        /// Because the defaults go straight into fields and not through the setters, no validation
        /// check runs while the object is being built.
        /// </summary>
        public PortableRadioScanKeysModel()
        {
            ElementName = "Portable Radio Keypad Options";
            SetDefaultValues();
        }
        /// <summary>
        /// Key1 takes a knob-key enum, unlike Key2 to Key11. Its setter reruns the XG75PE switch
        /// check, not the playback check, so ValidatePlayback never flags Key1.
        /// </summary>
        private PortableSystemKnobKeys _key1;
        /// <summary>
        /// Gets or sets a value for Key1.
        /// </summary>
        [Field(FieldName = "Key 1")]
        [CompareProperty("Scan Keys - Key1", 1, false, "", "")]
        public PortableSystemKnobKeys Key1
        {
            get { return _key1; }
            set { _key1 = value; XG75PEValidateSwitchABC(); }
        }
        /// <summary>
        /// Keys 2 to 11 share one pattern. The setter stores the value and calls ValidatePlayback,
        /// which clears and re-evaluates the errors of all ten keys at once, not only the key just
        /// changed.
        /// </summary>
        private PortableSystemKeys _key2;
        /// <summary>
        /// Gets or sets a value for Key2.
        /// </summary>
        [CompareProperty("Scan Keys - Key2", 5, false, "", "")]
        [Field(FieldName = "ScanKey2")]
        public PortableSystemKeys Key2
        {
            get { return _key2; }
            set { _key2 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key3;
        /// <summary>
        /// Gets or sets a value for Key3.
        /// </summary>
        [CompareProperty("Scan Keys - Key3", 9, false, "", "")]
        [Field(FieldName = "ScanKey3")]
        public PortableSystemKeys Key3
        {
            get { return _key3; }
            set { _key3 = value;  ValidatePlayback(); }
        }
        private PortableSystemKeys _key4;
        /// <summary>
        /// Gets or sets a value fro Key4.
        /// </summary>
        [CompareProperty("Scan Keys - Key4", 10, false, "", "")]
        [Field(FieldName="ScanKey4")]
        public PortableSystemKeys Key4
        {
            get { return _key4; }
            set { _key4 = value;  ValidatePlayback(); }
            
        }
        private PortableSystemKeys _key5;
        /// <summary>
        /// Gets or sets a value for Key5.
        /// </summary>
        [CompareProperty("Scan Keys - Key5", 11, false, "", "")]
        [Field(FieldName = "ScanKey5")]
        public PortableSystemKeys Key5
        {
            get { return _key5; }
            set { _key5 = value; ValidatePlayback(); }
        }

        private PortableSystemKeys _key6;
        /// <summary>
        /// Gets or sets a value for Key6.
        /// </summary>
        [CompareProperty("Scan Keys - Key6", 12, false, "", "")]
        [Field(FieldName = "ScanKey6")]
        public PortableSystemKeys Key6
        {
            get { return _key6; }
            set { _key6 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key7;
        /// <summary>
        /// Gets or sets a value for Key7.
        /// </summary>
        [Field(FieldName = "ScanKey7")]
        [CompareProperty("Scan Keys - Key7", 13, false, "", "")]
        public PortableSystemKeys Key7
        {
            get { return _key7; }
            set { _key7 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key8;
        /// <summary>
        /// Gets or sets a value for Key8.
        /// </summary>
        [CompareProperty("Scan Keys - Key8", 14, false, "", "")]
        [Field(FieldName = "ScanKey8")]
        public PortableSystemKeys Key8
        {
            get { return _key8; }
            set { _key8 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key9;
        /// <summary>
        /// Gets or sets a value for Key9.
        /// </summary>
        [CompareProperty("Scan Keys - Key9", 15, false, "", "")]
        [Field(FieldName = "ScanKey9")]
        public PortableSystemKeys Key9
        {
            get { return _key9; }
            set { _key9 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key10;
        /// <summary>
        /// Gets or sets a value for Key10.
        /// </summary>
        [CompareProperty("Scan Keys - Key10", 16, false, "", "")]
        [Field(FieldName = "ScanKey10")]
        public PortableSystemKeys Key10
        {
            get { return _key10; }
            set { _key10 = value; ValidatePlayback(); }
        }
        private PortableSystemKeys _key11;
        /// <summary>
        /// Gets or sets a value for Key11.
        /// </summary>
        [CompareProperty("Scan Keys - Key11", 17, false, "", "")]
        [Field(FieldName = "ScanKey11")]
        public PortableSystemKeys Key11
        {
            get { return _key11; }
            set { _key11 = value; ValidatePlayback(); }
        }

        /// <summary>
        /// SwitchA and SwitchB both call ValidateSwitchAB because its error depends on the pair.
        /// Changing either switch can add or clear the errors on both of them.
        /// </summary>
        private PortableSystemSwitchKeys _switchA;
        /// <summary>
        /// Gets or sets the value for SwitchA.
        /// </summary>
        [Field(FieldName = "Switch A")]
        [CompareProperty("Scan Keys - Switch A", 2, false, "", "")]
        public PortableSystemSwitchKeys SwitchA
        {
            get { return _switchA; }
            set { _switchA = value; ValidateSwitchAB(); }
        }

        private PortableSystemSwitchKeys _switchB;
        /// <summary>
        /// Gets or sets the value for SwitchB.
        /// </summary>
        [CompareProperty("Scan Keys - Switch B", 3, false, "", "")]
        [Field(FieldName = "Switch B")]
        public PortableSystemSwitchKeys SwitchB
        {
            get { return _switchB; }
            set { _switchB = value; ValidateSwitchAB(); }
        }
        /// <summary>
        /// SwitchC has its own enum type, separate from A and B. Its setter runs no check, so
        /// changing it never adds or removes an error.
        /// </summary>
        private PortableSystemSwitchCKeys _switchC;
        /// <summary>
        /// Gets or sets the value for SwitchC.
        /// </summary>
        [Field(FieldName = "Switch C")]
        [CompareProperty("Scan Keys - Switch C", 4, false, "", "")]
        public PortableSystemSwitchCKeys SwitchC
        {
            get { return _switchC; }
            set { _switchC = value; }
        }

        /// <summary>
        /// Holds the voice annunciation entry chosen for switch A. AssignVARef may replace it with
        /// the entry of the same Index from the personality's audio list, or set it to null when no
        /// such entry exists.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchA;
        /// <summary>
        /// Gets or sets the value for switch A.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchA
        {
            get { return _selectedVAForSwitchA; }
            set { _selectedVAForSwitchA = value; }
        }
       
        /// <summary>
        /// Gets the voice annunciation name for switch A.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Scan Keys - Voice Annuciation (A)", 6, false, "", "")]
        public string SelectedVANameForSwitchA
        {
            // The display text joins Index and Name with a single space; for example, Index 3 and
            // Name Alert give "3 Alert". A null selection gives an empty string. The value is
            // never written to YAML but is still included in the comparison.
            get
            {
                if (_selectedVAForSwitchA != null)
                {
                    return _selectedVAForSwitchA.Index + " " + _selectedVAForSwitchA.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
            
        }

        /// <summary>
        /// Same rules as switch A: AssignVARef may re-link this entry or set it to null, and the
        /// name property below is built from it the same way.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchB;
        /// <summary>
        /// Gets or sets the value for switch B.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchB
        {
            get { return _selectedVAForSwitchB; }
            set { _selectedVAForSwitchB = value; }
        }
       
        /// <summary>
        /// Gets the voice annunciation name for switch B.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Scan Keys - Voice Annuciation (B)", 7, false, "", "")]
        public string SelectedVANameForSwitchB
        {
            get
            {
                if (_selectedVAForSwitchB != null)
                {
                    return _selectedVAForSwitchB.Index + " " + _selectedVAForSwitchB.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Same rules as switches A and B: AssignVARef may re-link this entry or null it, and the
        /// name property below is built from it.
        /// </summary>
        private VoiceDataProgramInfo _selectedVAForSwitchC;
        /// <summary>
        /// Gets or sets the value for switch C.
        /// </summary>
        public VoiceDataProgramInfo SelectedVAForSwitchC
        {
            get { return _selectedVAForSwitchC; }
            set { _selectedVAForSwitchC = value; }
        }

        /// <summary>
        /// Gets the voice annunciation name for switch C.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Scan Keys - Voice Annuciation (C)", 8, false, "", "")]
        public string SelectedVANameForSwitchC
        {
            get
            {
                if (_selectedVAForSwitchC != null)
                {
                    return _selectedVAForSwitchC.Index + " " + _selectedVAForSwitchC.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// These three switches carry the same FieldName values as SwitchA, SwitchB and SwitchC but
        /// have no CompareProperty. Each setter reruns XG75PEValidateSwitchABC, because a change to
        /// one switch can create or resolve a clash with the other two.
        /// </summary>
        private XG75PEPortableSystemSwitchAKeys _xG75PESwitchA;
        /// <summary>
        /// Gets or sets the value for XG75PESwitchA.
        /// </summary>
        [Field(FieldName = "Switch A")]
        public XG75PEPortableSystemSwitchAKeys XG75PESwitchA
        {
            get { return _xG75PESwitchA; }
            set { _xG75PESwitchA = value; XG75PEValidateSwitchABC(); }
        }

        private XG75PEPortableSystemSwitchBKeys _xG75PESwitchB;
        /// <summary>
        /// Gets or sets the value for XG75PESwitchB.
        /// </summary>
        [Field(FieldName = "Switch B")]
        public XG75PEPortableSystemSwitchBKeys XG75PESwitchB
        {
            get { return _xG75PESwitchB; }
            set { _xG75PESwitchB = value; XG75PEValidateSwitchABC(); }
        }
        private XG75PEPortableSystemSwitchCKeys _xG75PESwitchC;
        /// <summary>
        /// Gets or sets the value for XG75PESwitchC.
        /// </summary>
        [Field(FieldName = "Switch C")]
        public XG75PEPortableSystemSwitchCKeys XG75PESwitchC
        {
            get { return _xG75PESwitchC; }
            set { _xG75PESwitchC = value; XG75PEValidateSwitchABC(); }
        }

        /// <summary>
        /// This Method is used to Validate the behavior of switch A and B key assignment based on Xg radio model.
        /// </summary>
        public void ValidateSwitchAB()
        {
            // When no personality model is attached, nothing is removed either, so errors left by
            // an earlier call stay in place.
            if (CurrentPersonalityModel != null)
            {
                // This combined set of radio flags is passed with each error raised below.
                var err = ErrorHandlingForRadios.XG100P | ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XG75 |
                   ErrorHandlingForRadios.XL185P1 | ErrorHandlingForRadios.XL200P | ErrorHandlingForRadios.XG100PLegacy | ErrorHandlingForRadios.XG100PLegacyBK | ErrorHandlingForRadios.XG25 | ErrorHandlingForRadios.XL200P1 | ErrorHandlingForRadios.XG75PE;
                // Both errors are cleared first so that a pair that is no longer invalid loses its
                // earlier message before the condition is tested again.
                RemoveError("SwitchA");
                RemoveError("SwitchB");

                // The error needs both switches set to ADMModeSelect at the same time. For
                // example, A=ADMModeSelect with B=Scan sets nothing.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio)
                    && _switchA == PortableSystemSwitchKeys.ADMModeSelect && _switchB == PortableSystemSwitchKeys.ADMModeSelect)
                {

                    // Because the outer test already excludes XG75PE and XL185P, this test can
                    // pass only for XG100P. For example, an XG100P with A and B both on
                    // ADMModeSelect flags both the cmbA and cmbB controls.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75PE))
                    {
                        SetDataError("SwitchA", Translator.Translate.Translate("InvalidKeyFormat").ToString(), "cmbA", err, false, "", "");
                        SetDataError("SwitchB", Translator.Translate.Translate("InvalidKeyFormat").ToString(), "cmbB", err, false, "", "");
                    }
                }
            }
        }
        /// <summary>
        /// To validate scan keys of AoB and C if have Similar on the xg75pe radio
        /// </summary>
        private void XG75PEValidateSwitchABC()
        {
            if (CurrentPersonalityModel != null)
            {
                // definedAbc stays true unless the full A/B/C combination further down is matched;
                // only that full match skips the PositionsOfABC errors.
                bool definedAbc = true;
                // All three XG75PE errors are removed before any test, so a clash that has been
                // resolved disappears even when no new error is set.
                RemoveError("XG75PESwitchA");
                RemoveError("XG75PESwitchB");
                RemoveError("XG75PESwitchC");
                // This flag set is smaller than the one ValidateSwitchAB uses and is attached to
                // every error raised in this method.
                var err = ErrorHandlingForRadios.XG75 |
                        ErrorHandlingForRadios.XG25 | ErrorHandlingForRadios.XL200P1 | ErrorHandlingForRadios.XL185P1 | ErrorHandlingForRadios.XG100PLegacy;
                // The XG75PE-specific tests run only when the active radio ID equals XG75PE. For
                // any other radio, this part leaves the three XG75PE errors cleared.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75PE))
                {

                    //resetting the values if the number read from the scanned device is out of range
                    //XG75 Scan Key Switch A
                    Type enumAType = typeof(XG75PEPortableSystemSwitchAKeys);
                    Type enumBType = typeof(XG75PEPortableSystemSwitchBKeys);
                    Type enumCType = typeof(XG75PEPortableSystemSwitchCKeys);
                    // A stored value with no named member in its enum is reset to None. The field
                    // is written directly rather than through the property, so the setter does not
                    // call back into this method.
                    if (!Enum.IsDefined(enumAType, _xG75PESwitchA))
                    {
                        _xG75PESwitchA = XG75PEPortableSystemSwitchAKeys.None;
                    }
                    //XG75 Scan Key Switch B
                    if (!Enum.IsDefined(enumBType, _xG75PESwitchB))
                    {
                        _xG75PESwitchB = XG75PEPortableSystemSwitchBKeys.None;
                    }
                    //XG75 Scan Key Switch C
                    if (!Enum.IsDefined(enumCType, _xG75PESwitchC))
                    {
                        _xG75PESwitchC = XG75PEPortableSystemSwitchCKeys.None;
                    }

                    // The three switches use different enum types, so a clash is detected by
                    // comparing member names as strings, and None never counts as a clash. For
                    // example, if A and B hold members with the same name, both get an error whose
                    // text starts with that name. A switch that clashes with both others has its
                    // error set twice.
                    if (_xG75PESwitchA != XG75PEPortableSystemSwitchAKeys.None && _xG75PESwitchB != XG75PEPortableSystemSwitchBKeys.None
                     && Convert.ToString(_xG75PESwitchA) == Convert.ToString(_xG75PESwitchB))
                    {
                        SetDataError("XG75PESwitchA", Convert.ToString(_xG75PESwitchA) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEA", err, false, "", "");
                        SetDataError("XG75PESwitchB", Convert.ToString(_xG75PESwitchB) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEB", err, false, "", "");
                    }
                    if (_xG75PESwitchA != XG75PEPortableSystemSwitchAKeys.None && _xG75PESwitchC != XG75PEPortableSystemSwitchCKeys.None
                     && Convert.ToString(_xG75PESwitchA) == Convert.ToString(_xG75PESwitchC))
                    {
                        SetDataError("XG75PESwitchA", Convert.ToString(_xG75PESwitchA) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEA", err, false, "", "");
                        SetDataError("XG75PESwitchC", Convert.ToString(_xG75PESwitchC) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEC", err, false, "", "");
                    }
                    if (_xG75PESwitchC != XG75PEPortableSystemSwitchCKeys.None && _xG75PESwitchB != XG75PEPortableSystemSwitchBKeys.None
                     && Convert.ToString(_xG75PESwitchB) == Convert.ToString(_xG75PESwitchC))
                    {
                        SetDataError("XG75PESwitchB", Convert.ToString(_xG75PESwitchB) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEB", err, false, "", "");
                        SetDataError("XG75PESwitchC", Convert.ToString(_xG75PESwitchC) + Translator.Translate.Translate("XG75pePositionsOfABC").ToString(), "cmbScanXG75PEC", err, false, "", "");
                    }
                    // EncryptToggle on A, Scan on B and ProgrammableMultiFunction on C must appear
                    // together. If any one of them is set without all three, all three switches
                    // get the PositionsOfABC error. For example, A=EncryptToggle with B=None and
                    // C=None flags A, B and C, while setting all three at once flags none.
                    if (_xG75PESwitchA == XG75PEPortableSystemSwitchAKeys.EncryptToggle ||
                        _xG75PESwitchB == XG75PEPortableSystemSwitchBKeys.Scan ||
                        _xG75PESwitchC == XG75PEPortableSystemSwitchCKeys.ProgrammableMultiFunction)
                    {
                        if (_xG75PESwitchA == XG75PEPortableSystemSwitchAKeys.EncryptToggle &&
                           _xG75PESwitchB == XG75PEPortableSystemSwitchBKeys.Scan &&
                           _xG75PESwitchC == XG75PEPortableSystemSwitchCKeys.ProgrammableMultiFunction)
                        {
                            definedAbc = false;
                        }
                        if (definedAbc)
                        {
                            SetDataError("XG75PESwitchA", Translator.Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEA", err, false, "", "");
                            SetDataError("XG75PESwitchB", Translator.Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEB", err, false, "", "");
                            SetDataError("XG75PESwitchC", Translator.Translate.Translate("PositionsOfABC").ToString(), "cmbXG75PEC", err, false, "", "");
                        }
                    }
                }
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75PE)
                    && _switchA == PortableSystemSwitchKeys.ADMModeSelect && _switchB == PortableSystemSwitchKeys.ADMModeSelect)
                {

                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)
                        || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75PE))
                    {
                        SetDataError("SwitchA", Translator.Translate.Translate("InvalidKeyFormat").ToString(), "cmbA", err, false, "", "");
                        SetDataError("SwitchB", Translator.Translate.Translate("InvalidKeyFormat").ToString(), "cmbB", err, false, "", "");
                    }
                }
            }
        }

         /// <summary>
         /// Defaults go into the backing fields, not through the setters, so no check runs and no
         /// error is recorded. The XG75PE switches start at None, which neither the duplicate test
         /// nor the combination test reacts to. The voice annunciation selections start as null, so
         /// their display names are empty.
         /// </summary>
         public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _switchA = PortableSystemSwitchKeys.Scan;
            _switchB = PortableSystemSwitchKeys.Scan;
            _switchC = PortableSystemSwitchCKeys.Scan;
            _xG75PESwitchA = XG75PEPortableSystemSwitchAKeys.None;
            _xG75PESwitchB = XG75PEPortableSystemSwitchBKeys.None;
            _xG75PESwitchC = XG75PEPortableSystemSwitchCKeys.None;
            _key1 = PortableSystemKnobKeys.Volume;
            _key2 = PortableSystemKeys.Encrypt;
            _key3 = PortableSystemKeys.EMER;
            _key4 = PortableSystemKeys.Main;
            _key5 = PortableSystemKeys.Channel;
            _key6 = PortableSystemKeys.Red;
            _key7 = PortableSystemKeys.ZONE;
            _key8 = PortableSystemKeys.Yellow;
            _key9 = PortableSystemKeys.U;
            _key10 = PortableSystemKeys.V;
            _key11 = PortableSystemKeys.Info;
            _selectedVAForSwitchA = null;
            _selectedVAForSwitchB = null;
            _selectedVAForSwitchC = null;
        }

        /// <summary>
        /// The base rule runs first, then the ADM pair check, the XG75PE switch check and the
        /// playback check, and AssignVARef runs last. The checks read only key and switch fields
        /// plus the radio ID, so re-linking the VA selections at the end cannot change their
        /// outcome.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateSwitchAB();
            XG75PEValidateSwitchABC();
            ValidatePlayback();
            AssignVARef();
        }

        /// <summary>
        /// Assigns the reference of VA to Adm's
        /// </summary>
        public void AssignVARef()
        {
            // Without a personality model, the selections keep whatever objects they already hold.
            if (CurrentPersonalityModel != null)
            {
                // Only the first toggling event's AudioDataList is used as the source of entries.
                // If the option is missing, or its event list or that audio list is null or empty,
                // all three selections are left unchanged.
                VoiceAnnunciationModel voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(RPM2_Utilities.ViewModelEnum.VoiceAnnunciation);
                if (voiceAnnunciationModel != null && voiceAnnunciationModel.VATogglingEventsList != null && voiceAnnunciationModel.VATogglingEventsList.Count > 0)
                {
                    if ((voiceAnnunciationModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList != null && (voiceAnnunciationModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Count > 0)
                    {
                        // Each non-null selection is replaced by the list entry with the same
                        // Index, so the model points at the entry objects held by the voice
                        // annunciation model. If no entry matches, FirstOrDefault returns null and
                        // the switch's display name becomes empty; for example, a selection with
                        // Index 4 against a list holding 1 to 3 ends up null. The predicate reads
                        // the old field value before the assignment overwrites it.
                        if (_selectedVAForSwitchA != null)
                        {
                            _selectedVAForSwitchA = (voiceAnnunciationModel.VATogglingEventsList[0] as VATogglingEventModel)
                                .AudioDataList.FirstOrDefault(a => a.Index == _selectedVAForSwitchA.Index);
                        }
                        // Switch B follows the same re-link rule as switch A, and a null selection
                        // is skipped rather than looked up.
                        if (_selectedVAForSwitchB != null)
                        {
                            _selectedVAForSwitchB = (voiceAnnunciationModel.VATogglingEventsList[0] as VATogglingEventModel)
                                .AudioDataList.FirstOrDefault(a => a.Index == _selectedVAForSwitchB.Index);
                        }
                        // Switch C follows the same re-link rule; each switch is looked up on its
                        // own, so two switches may end up sharing one entry object.
                        if (_selectedVAForSwitchC != null)
                        {
                            _selectedVAForSwitchC = (voiceAnnunciationModel.VATogglingEventsList[0] as VATogglingEventModel)
                                .AudioDataList.FirstOrDefault(a => a.Index == _selectedVAForSwitchC.Index);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This Method is used for validating playback mode for portable scan keys
        /// For Non-REM system ,only XG25 is supporting playback mode 
        /// </summary>
        public void ValidatePlayback()
        {
            // Without a personality model, the key errors are neither cleared nor set.
            if (CurrentPersonalityModel != null)
            {
                // The errors for Key2 to Key11 are all removed and rebuilt on every call, which is
                // why any single key setter refreshes all ten. Key1 is never part of this check.
                RemoveError("Key2");
                RemoveError("Key3");
                RemoveError("Key4");
                RemoveError("Key5");
                RemoveError("Key6");
                RemoveError("Key7");
                RemoveError("Key8");
                RemoveError("Key9");
                RemoveError("Key10");
                RemoveError("Key11");
                // The radio ID is read once and compared against XG75 and XL200 only.
                int selectedRadioId = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                // On any other radio, PLAYBACK on any key leaves no error. For example, on an XG75
                // with Key6 set to PLAYBACK, Key6 gets an error tied to control cmbScanUP, while
                // the other keys stay clear.
                if (selectedRadioId == Convert.ToInt32(Radios.XG75) || selectedRadioId == Convert.ToInt32(Radios.ID_XL200_Radio))
                {
                    // This flag pair is attached to every playback error below. It differs from
                    // the flag sets used by the two switch checks.
                    ErrorHandlingForRadios error = ErrorHandlingForRadios.XL185P | ErrorHandlingForRadios.XL200P;
                    // Each key is tested on its own, so several keys set to PLAYBACK each get
                    // their own error, each tied to that key's control name.
                    if (_key2 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key2", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanEmer", error, false, "", "");
                    }
                    if (_key3 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key3", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanOPT1", error, false, "", "");
                    }
                    if (_key4 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key4", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanCLR", error, false, "", "");
                    }
                    if (_key5 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key5", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "ScanKey5", error, false, "", "");
                    }
                    if (_key6 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key6", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanUP", error, false, "", "");
                    }
                    if (_key7 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key7", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanMenu", error, false, "", "");
                    }
                    if (_key8 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key8", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanDown", error, false, "", "");
                    }
                    if (_key9 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key9", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanOne", error, false, "", "");
                    }
                    if (_key10 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key10", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbscanFive", error, false, "", "");
                    }
                    if (_key11 == PortableSystemKeys.PLAYBACK)
                    {
                        SetDataError("Key11", Translator.Translate.Translate("XG25DoesNotSupportPlayback").ToString(), "cmbScanThree", error, false, "", "");
                    }
                }
            }
        }
    }
}
