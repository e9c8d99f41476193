/*
 * Holds the conventional emergency/home channel options of a personality and validates them as
 * they change. Most setters store the value and then call a Validate method, and every Validate
 * method does nothing while CurrentPersonalityModel is null. Each check first removes its own
 * error key with RemoveError, then adds it back through SetDataError with a translated message and
 * a control name. The four selections keep an object and an integer RefID in step. The object
 * properties are marked never to be YAML-serialized, so the Ref setters rebuild them from the
 * personality, parents before children. Validation cascades from EDACS system to group and from
 * conventional system to channel.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// ConvEmerHomeChanModel override the OptionsBase class
    /// </summary>
    public class ConvEmerHomeChanOptionsModel : OptionsBase
    {
        /// <summary>
        /// Stored and exposed only; no rule in this class reads this flag, so setting it triggers
        /// no validation.
        /// </summary>
        private bool _stealthEmergency;
        /// <summary>
        /// Read by the EDACS, system, channel and EmerRepeat checks. When true, EmerRepeat is not
        /// range-checked, an EDACS system and group become required, and the conventional system
        /// and channel required checks are relaxed.
        /// </summary>
        private bool _convEDACSEmer;
        /// <summary>
        /// Stored and exposed only; no rule in this class reads this flag.
        /// </summary>
        private bool _p25CRepeatEmer;
        /// <summary>
        /// When true, ValidateEmerRepeat skips the repeat count check entirely.
        /// </summary>
        private bool _repeatEmerIndefini;
        /// <summary>
        /// Held as entered text; ValidateStartDelay accepts 0 to 2550 in steps of 10.
        /// </summary>
        private string _startDelay;
        /// <summary>
        /// Held as entered text; ValidateEmerRepeat accepts 1 to 10.
        /// </summary>
        private string _emerRepeat;
        /// <summary>
        /// Compared with "Select", which relaxes the system and channel checks, and searched for
        /// "Program", which adds the program-specific system and channel errors. Defaults to
        /// "Disable".
        /// </summary>
        private string _selectedEmergencyGSTAR;
        private string _selectedGSTAR;
        /// <summary>
        /// These two flags choose the G-STAR ID range that ValidateGSTARID applies: 0 to 16383 for
        /// standard and 0 to 131071 for extended. Both can be true at once, and then both checks
        /// run.
        /// </summary>
        private bool _gSTARIDStandardRange;
        private bool _gSTARIDExtendedRange;
        /// <summary>
        /// Numeric text, range-checked only while alphanumeric G-STAR is off.
        /// </summary>
        private string _gSTARID;
        /// <summary>
        /// When true, the zone, troop and vehicle ID become required and checked, and the numeric
        /// G-STAR ID check is skipped.
        /// </summary>
        private bool _enablealphaNumericGSTAR;
        /// <summary>
        /// Zone and troop follow the same rule. Each must be a single digit 0 to 9, or text that
        /// BRule.ValidateOnlyCharacters accepts whose first letter is not o, u, w or y.
        /// </summary>
        private string _alphaNumericZone;
        private string _alphaNumericTroop;
        /// <summary>
        /// Checked as a number from 1 to 999 while alphanumeric G-STAR is on.
        /// </summary>
        private string _alphaNumericVehicleID;
        /// <summary>
        /// Each selected object is paired with an int RefID field below it, and the Assign methods
        /// copy between the two; 0 stands for no selection.
        /// </summary>
        private EDACSSystemModel _selectedEdacsSystem;
        private int _selectedEdacsSystemRef;
        private EdacsGroupModel _selectedEdacsGroup;
        private int _selectedEdacsGroupRef;
        private SystemModel _selectedSystem;
        private int _selectedSystemRef;
        private ChildDataElementModel _selectedChannel;
        private int _selectedChannelRef;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvEmerHomeChanOptionsModel"/> class.
        /// </summary>
        public ConvEmerHomeChanOptionsModel()
            : base()
        {
            // SetDefaultValues writes the backing fields directly, so no setter and no validator
            // runs during construction.
            ElementName = "Conventional Emergency/Home Channel Options";
            SetDefaultValues();
        }

        /// <summary>
        /// Gets or sets a value indicating whether Stealth Emergency flag is on/off.
        /// </summary>
        /// <value>
        /// Display Stealth Emergency check box.
        /// </value>
        [CompareProperty("Stealth Emergency", 1, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool StealthEmergency
        {
            get { return _stealthEmergency; }
            set { _stealthEmergency = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Conventional Emergency flag is on/off.
        /// </summary>
        /// <value>
        /// Display Conventional Emergency check box.
        /// </value>
        [CompareProperty("Conventional-EDACS Emergency", 2, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool ConvEDACSEmer
        {
            get { return _convEDACSEmer; }
            set
            {
                _convEDACSEmer = value;
                // The EDACS system, conventional system and channel checks all branch on this
                // flag, so all three are rerun. EmerRepeat also reads the flag but is not rerun
                // here.
                ValidateConvEDACSEmer();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether P25C Repeat Emergency flag is on/off.
        /// </summary>
        /// <value>
        /// Display P25C Repeat Emergency check box.
        /// </value>
        [CompareProperty("P25C Repeat Emergency Tone", 3, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool P25CRepeatEmer
        {
            get { return _p25CRepeatEmer; }
            set { _p25CRepeatEmer = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Repeat Emergency Indefinitely flag flag is on/off.
        /// </summary>
        /// <value>
        /// Display Repeat Emergency Indefinitely check box.
        /// </value>
        [CompareProperty("Repeat Emergency Indefinitely", 4, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool RepeatEmerIndefini
        {
            get { return _repeatEmerIndefini; }
            // ValidateEmerRepeat reads this flag but is not called here. Its error is refreshed
            // the next time EmerRepeat is set or RunBusinessRule runs.
            set { _repeatEmerIndefini = value; }
        }

        /// <summary>
        /// Gets or sets Start Delay value.
        /// </summary>
        /// <value>
        /// Display Start Delay value.
        /// </value>
        [CompareProperty("Start Delay", 5, false, "", "", false)]
        [Field(FieldName = "Start Delay", SupportedRadios = ErrorHandlingForRadios.All)]
        [System.ComponentModel.DefaultValue("360")]
        public string StartDelay
        {
            get { return _startDelay; }
            set
            {
                _startDelay = value;
                // Validation runs on every assignment, including invalid text, so once a
                // personality is attached the error list reflects the latest value.
                ValidateStartDelay();
            }
        }

        /// <summary>
        /// Gets or sets Emer Repeat value.
        /// </summary>
        /// <value>
        /// Display Emer Repeat.
        /// </value>
        [CompareProperty("Emergency Repeat", 6, false, "", "", false)]
        [Field(FieldName = "Emer Repeat", SupportedRadios = ErrorHandlingForRadios.All)]
        [System.ComponentModel.DefaultValue("5")]
        public string EmerRepeat
        {
            get { return _emerRepeat; }
            set
            {
                _emerRepeat = value;
                // Rechecked against the current ConvEDACSEmer and RepeatEmerIndefini flags, which
                // decide whether any range applies at all.
                ValidateEmerRepeat();
            }
        }

        /// <summary>
        /// Gets or sets the Emergency GSTAR selection.
        /// </summary>
        /// <value>
        /// Display Emergency GSTAR selection.
        /// </value>
        [CompareProperty("Emergency G-STAR", 7, false, "", "", false)]
        [System.ComponentModel.DefaultValue("Disable")]
        public string SelectedEmergencyGSTAR
        {
            get { return _selectedEmergencyGSTAR; }
            set
            {
                _selectedEmergencyGSTAR = value;
                // The system and channel checks both depend on this value, so they are rerun
                // before the supervisory check. "Select" relaxes them and "Program" adds their
                // program-specific error.
                ValidateSelectedSystem();
                ValidateSelectedChannel();

                if (CurrentPersonalityModel != null)
                {
                    // The SupervisoryOptionsModel obtained through CreateOption reruns its
                    // ValidateDeclareEmergency after each change of this selection; a null result
                    // skips that step.
                    SupervisoryOptionsModel supervisoryOptions = CurrentPersonalityModel.CreateOption<SupervisoryOptionsModel>(ViewModelEnum.SupervisoryOptions);

                    if (supervisoryOptions != null)
                    {
                        supervisoryOptions.ValidateDeclareEmergency();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the GSTAR selection.
        /// </summary>
        /// <value>
        /// Display GSTAR selection.
        /// </value>
        [CompareProperty("G-STAR", 8, false, "", "", false)]
        [System.ComponentModel.DefaultValue("Key")]
        public string SelectedGSTAR
        {
            get { return _selectedGSTAR; }
            // Stored and exposed only; no rule in this class reads the G-STAR selection.
            set { _selectedGSTAR = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Standard G-STAR flag is on/off
        /// </summary>
        /// <value>
        /// Display Standard G-STAR check box.
        /// </value>
        [CompareProperty("Standard G-STAR", 9, false, "", "", false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool GSTARIDStandardRange
        {
            get { return _gSTARIDStandardRange; }
            set
            {
                // ValidateGSTARID is not called here. The GSTARID error therefore keeps the
                // previous range until GSTARID is set again or RunBusinessRule runs.
                _gSTARIDStandardRange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Extended G-STAR flag is on/off.
        /// </summary>
        /// <value>
        /// Display Extended G-STAR check box.
        /// </value>
        [CompareProperty("Extended G-STAR", 10, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool GSTARIDExtendedRange
        {
            get { return _gSTARIDExtendedRange; }
            set
            {
                // Like the standard flag, changing this does not rerun ValidateGSTARID.
                _gSTARIDExtendedRange = value;
            }
        }

        /// <summary>
        /// Gets or sets GSTARID value.
        /// </summary>
        /// <value>
        /// Display GSTARID.
        /// </value>
        [CompareProperty("G-STAR ID", 11, false, "", "", false)]
        [Field(FieldName = "GSTAR ID", SupportedRadios = ErrorHandlingForRadios.All & ~ErrorHandlingForRadios.PortableRadio)]
        [System.ComponentModel.DefaultValue("0")]
        public string GSTARID
        {
            get { return _gSTARID; }
            set
            {
                _gSTARID = value;
                // Rechecked against whichever range flags and alphanumeric flag are current at the
                // time of the assignment.
                ValidateGSTARID();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Enable Alpha Numeric GSTAR flag is on/off.
        /// </summary>
        /// <value>
        /// Display Enable Alpha Numeric GSTAR check box.
        /// </value>
        [CompareProperty("Enable Alpha Numeric", 12, false, "", "", false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool EnableAlphaNumericGSTAR
        {
            get { return _enablealphaNumericGSTAR; }
            set
            {
                // The zone, troop, vehicle ID and G-STAR ID checks all read this flag, but none is
                // rerun here. Each picks up the new value on its own next assignment or in
                // RunBusinessRule.
                _enablealphaNumericGSTAR = value;
            }
        }

        /// <summary>
        /// Gets or sets AlphaNumeric Zone value.
        /// </summary>
        /// <value>
        /// Display AlphaNumeric Zone.
        /// </value>
        [CompareProperty("Zone", 13, false, "", "", false)]
        [Field(FieldName = "AlphaNumeric Zone", SupportedRadios = ErrorHandlingForRadios.All & ~ErrorHandlingForRadios.PortableRadio)]
        [System.ComponentModel.DefaultValue("")]
        public string AlphaNumericZone
        {
            get { return _alphaNumericZone; }
            set
            {
                _alphaNumericZone = value;
                // With alphanumeric G-STAR off, the check only clears the zone error and sets
                // nothing.
                ValidateAlphaNumericZone();
            }
        }

        /// <summary>
        /// Gets or sets AlphaNumeric Troop value.
        /// </summary>
        /// <value>
        /// Display AlphaNumeric Troop.
        /// </value>
        [CompareProperty("Troop", 14, false, "", "", false)]
        [Field(FieldName = "AlphaNumeric Troop", SupportedRadios = ErrorHandlingForRadios.All & ~ErrorHandlingForRadios.PortableRadio)]
        [System.ComponentModel.DefaultValue("")]
        public string AlphaNumericTroop
        {
            get { return _alphaNumericTroop; }
            set
            {
                _alphaNumericTroop = value;
                ValidateAlphaNumericTroop();
            }
        }

        /// <summary>
        /// Gets or sets AlphaNumeric VehicleID value.
        /// </summary>
        /// <value>
        /// Display AlphaNumeric VehicleID.
        /// </value>
        [CompareProperty("Vehicle ID", 15, false, "", "", false)]
        [Field(FieldName = "AlphaNumeric VehicleID", SupportedRadios = ErrorHandlingForRadios.All & ~ErrorHandlingForRadios.PortableRadio)]
        [System.ComponentModel.DefaultValue("0")]
        public string AlphaNumericVehicleID
        {
            get { return _alphaNumericVehicleID; }
            set
            {
                _alphaNumericVehicleID = value;
                // While alphanumeric G-STAR is off the vehicle ID error is only cleared, so the
                // default "0" passes until the flag is turned on.
                ValidateAlphaNumericVehicleID();
            }
        }

        /// <summary>
        /// Gets or sets Selected EdacsSystem value.
        /// </summary>
        /// <value>
        /// Display SelectedEdacsSystem.
        /// </value>
        [CompareProperty("EDACS - System", 16, true, "Name", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "EdacsSystem", SupportedRadios = ErrorHandlingForRadios.None)]
        public EDACSSystemModel SelectedEdacsSystem
        {
            get { return _selectedEdacsSystem; }
            set
            {
                // RegisterEvent receives the new value, the value being replaced and
                // ValidateSelectedEdacsSystem before the field is overwritten, so it still sees
                // the previous selection.
                RegisterEvent(value, _selectedEdacsSystem, ValidateSelectedEdacsSystem);
                _selectedEdacsSystem = value;
                // Keeps SelectedEdacsSystemRef equal to the new selection's RefID, or 0 for null.
                // The validation that follows may then clear the object if the personality no
                // longer lists it.
                AssignRefIdOnEdacsSystem();
                ValidateSelectedEdacsSystem();
            }
        }

        /// <summary>
        /// Gets or sets Selected EdacsSystem Ref.
        /// </summary>
        /// <value>
        /// Display Selected EdacsSystem Ref.
        /// </value>
        public int SelectedEdacsSystemRef
        {
            get { return _selectedEdacsSystemRef; }
            set
            {
                _selectedEdacsSystemRef = value;
                // Resolves the object from CurrentPersonalityModel.SystemsList. With no
                // personality attached, the ref is only stored and the object field keeps its old
                // value.
                AssignEdacsSystemOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets Selected EdacsGroup value.
        /// </summary>
        /// <value>
        /// Display SelectedEdacsGroup.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "EdacsGroup", SupportedRadios = ErrorHandlingForRadios.None)]
        public EdacsGroupModel SelectedEdacsGroup
        {
            get { return _selectedEdacsGroup; }
            set
            {
                RegisterEvent(value, _selectedEdacsGroup, ValidateSelectedEdacsGroup);
                _selectedEdacsGroup = value;
                // Keeps SelectedEdacsGroupRef in step with the object, using 0 for null.
                AssignRefIdOnEdacsGroup();
                ValidateSelectedEdacsGroup();
            }
        }

        /// <summary>
        /// Gets or sets Selected EdacsGroup Ref.
        /// </summary>
        /// <value>
        /// Display Selected EdacsGroup Ref.
        /// </value>
        public int SelectedEdacsGroupRef
        {
            get { return _selectedEdacsGroupRef; }
            set
            {
                _selectedEdacsGroupRef = value;
                // Looks the group up in the current EDACS system's GroupSet, so the EDACS system
                // must be resolved first. Otherwise the group field is left unchanged and only
                // validated.
                AssignEdacsGroupOnRefID();
            }
        }

        /// <summary>
        /// Gets SelectedEdacsGroup name.
        /// </summary>
        [CompareProperty("EDACS - Group", 17, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedEdacsGroupName
        {
            get
            {
                // Builds the compared text from Order and Name; for example, Order 3 and Name
                // "Fire" give "3 Fire". Returns an empty string when no group is selected.
                return _selectedEdacsGroup != null ? _selectedEdacsGroup.Order + " " + _selectedEdacsGroup.Name : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets Selected System value.
        /// </summary>
        /// <value>
        /// Display Selected System.
        /// </value>
        [CompareProperty("Conventional - System", 18, true, "Name", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.None)]
        public SystemModel SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                RegisterEvent(value, _selectedSystem, ValidateSelectedSystem);
                _selectedSystem = value;
                AssignRefIdOnSelectedSystem();
                // ValidateSelectedSystem ends by validating the channel, which can clear a channel
                // that does not belong to the new system.
                ValidateSelectedSystem();
                // Reruns ValidateIsConvEmerHomeSys on every P25 group set flagged
                // IsConvEmerHomeSys after the system changes.
                ValidateP25GroupSetConvHome();
            }
        }

        /// <summary>
        /// Gets or sets Selected EmergeySystem Ref.
        /// </summary>
        /// <value>
        /// Display Selected EmergeySystem Ref.
        /// </value>
        public int SelectedSystemRef
        {
            get { return _selectedSystemRef; }
            set
            {
                _selectedSystemRef = value;
                // Resolves the system from SystemsList by RefID and validates both system and
                // channel. The channel ref is resolved separately, afterwards, by
                // AssignSelectedChannelOnRefID.
                AssignSelectedSystemOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets Selected Channel value.
        /// </summary>
        /// <value>
        /// Display Selected Channel Name.
        /// </value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Channel", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                // Unlike the other selection setters, no RegisterEvent call is made for the
                // channel.
                _selectedChannel = value;
                AssignRefIdOnSelectedChannel();
                // The channel check is skipped when no system is selected, or when the system's
                // runtime type name is exactly "RPM2_ViewModel.BeOnSystem". The comparison is on
                // the full type name string, so renaming or moving that type changes the outcome.
                if (SelectedSystem != null && SelectedSystem.GetType().ToString() != "RPM2_ViewModel.BeOnSystem")
                {
                    ValidateSelectedChannel();
                }
                // The flagged P25 group sets are revalidated even when the channel check above is
                // skipped.
                ValidateP25GroupSetConvHome();
            }
        }

        /// <summary>
        /// Gets or sets Selected Channel Ref.
        /// </summary>
        /// <value>
        /// Display Selected Channel Ref.
        /// </value>
        public int SelectedChannelGroupRef
        {
            get { return _selectedChannelRef; }
            set
            {
                _selectedChannelRef = value;
                // Backs _selectedChannelRef and resolves it against the selected system's
                // SystemsSet, so SelectedSystemRef must be resolved first.
                AssignSelectedChannelOnRefID();
            }
        }

        /// <summary>
        /// Gets SelectedChannel name.
        /// </summary>
        [CompareProperty("Conventional - Channel", 19, true, "", "", false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedChannelName
        {
            get
            {
                // Same Order-plus-Name format as SelectedEdacsGroupName, and empty when no channel
                // is selected.
                return _selectedChannel != null ? _selectedChannel.Order + " " + _selectedChannel.Name : string.Empty;
            }
        }

        /// <summary>
        /// Validate Conv EDACS Emergency.
        /// </summary>
        public void ValidateConvEDACSEmer()
        {
            // All three checks depend on the personality's lists, and nothing is validated without
            // one.
            if (CurrentPersonalityModel != null)
            {
                ValidateSelectedEdacsSystem();
                ValidateSelectedSystem();
                ValidateSelectedChannel();
            }
        }

        /// <summary>
        /// Validate Start Delay.
        /// </summary>
        public void ValidateStartDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                // The error is cleared first, so each call leaves at most the single message that
                // this pass sets.
                RemoveError("StartDelay");

                // Null or empty text gets the range error rather than being treated as 0.
                if (!string.IsNullOrEmpty(_startDelay))
                {
                    // Text rejected by BRule.ValidateOnlyNumerics gets the same range error as an
                    // out-of-range number.
                    if (BRule.ValidateOnlyNumerics(_startDelay))
                    {
                        // Int16 holds up to 32767; numeric text above that is taken as the
                        // maximum so the range check reports it.
                        Int16 startDelayValue;
                        try
                        {
                            startDelayValue = Convert.ToInt16(_startDelay.ConvertvaluetolocalCulture());
                        }
                        catch (OverflowException)
                        {
                            startDelayValue = Int16.MaxValue;
                        }
                        // Worked through: "360" passes. "365" is in range, but 365 % 10 = 5, so
                        // the step error is set. "2560" fails the range, and "40000" overflows to
                        // 32767 and also fails the range.
                        double stepValue = 10;
                        if (startDelayValue < 0 || startDelayValue > 2550)
                        {
                            SetDataError("StartDelay", string.Format("StartDelayRange".Translate().ToString()), "txtStartDelay");
                        }
                        else if (startDelayValue % stepValue != 0)
                        {
                            SetDataError("StartDelay", string.Format("StartDelayValueErrMsg".Translate().ToString()), "txtStartDelay");
                        }
                    }
                    else
                    {
                        SetDataError("StartDelay", string.Format("StartDelayRange".Translate().ToString()), "txtStartDelay");
                    }
                }
                else
                {
                    SetDataError("StartDelay", string.Format("StartDelayRange".Translate().ToString()), "txtStartDelay");
                }
            }
        }

        /// <summary>
        /// Validate Emer Repeat.
        /// </summary>
        public void ValidateEmerRepeat()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("EmerRepeat");

                // The repeat count is checked only while neither Conventional-EDACS Emergency nor
                // Repeat Emergency Indefinitely is on. With either flag set, any text, even empty,
                // is accepted.
                if (!(_convEDACSEmer || _repeatEmerIndefini))
                {
                    if (!string.IsNullOrEmpty(_emerRepeat))
                    {
                        if (BRule.ValidateOnlyNumerics(_emerRepeat))
                        {
                            Int16 emerRepeatValue;
                            try
                            {
                                emerRepeatValue = Convert.ToInt16(_emerRepeat.ConvertvaluetolocalCulture());
                            }
                            catch (OverflowException)
                            {
                                emerRepeatValue = Int16.MaxValue;
                            }
                            // Accepts 1 to 10: "0" and "11" fail, and "99999" overflows to 32767
                            // and fails.
                            if (emerRepeatValue < 1 || emerRepeatValue > 10)
                            {
                                SetDataError("EmerRepeat", string.Format("EmerRepeatRange".Translate().ToString()), "txtEmerRepeat");
                            }
                        }
                        else
                        {
                            SetDataError("EmerRepeat", string.Format("EmerRepeatRange".Translate().ToString()), "txtEmerRepeat");
                        }
                    }
                    else
                    {
                        SetDataError("EmerRepeat", string.Format("EmerRepeatRange".Translate().ToString()), "txtEmerRepeat");
                    }
                }
            }
        }

        /// <summary>
        /// Validate GSTARID.
        /// </summary>
        public void ValidateGSTARID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("GSTARID");
                // With alphanumeric G-STAR on, the numeric ID is not checked at all; only its
                // earlier error is removed.
                if (!_enablealphaNumericGSTAR)
                {
                    // Null, empty or non-numeric text goes to the else branch below.
                    if (!(string.IsNullOrEmpty(_gSTARID)) && BRule.ValidateOnlyNumerics(_gSTARID))
                    {
                        // Int32 holds the extended upper bound of 131071, which an Int16 could
                        // not.
                        Int32 gSTARIDValue = Convert.ToInt32(_gSTARID.ConvertvaluetolocalCulture());
                        // The two range checks are independent. "20000" fails with only the
                        // standard flag and passes with only the extended flag; with both flags
                        // on, the standard check still reports it.
                        if (_gSTARIDStandardRange)
                        {
                            if (gSTARIDValue < 0 || gSTARIDValue > 16383)
                            {
                                SetDataError("GSTARID", string.Format("GSTARIDRangeOne".Translate().ToString()), "txtGSTARID");
                            }
                        }

                        if (_gSTARIDExtendedRange)
                        {
                            if (gSTARIDValue < 0 || gSTARIDValue > 131071)
                            {
                                SetDataError("GSTARID", string.Format("GSTARIDRangeTwo".Translate().ToString()), "txtGSTARID");
                            }
                        }
                    }
                    else
                    {
                        // Invalid text reports the standard-range message when that flag is on,
                        // and otherwise the extended one. With neither flag on, no error is set.
                        if (_gSTARIDStandardRange)
                        {
                            SetDataError("GSTARID", string.Format("GSTARIDRangeOne".Translate().ToString()), "txtGSTARID");
                        }
                        else if (_gSTARIDExtendedRange)
                        {
                            SetDataError("GSTARID", string.Format("GSTARIDRangeTwo".Translate().ToString()), "txtGSTARID");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate AlphaNumericZone.
        /// </summary>
        public void ValidateAlphaNumericZone()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AlphaNumericZone");

                // Only a non-empty zone is parsed here; the else-if below handles the empty case
                // while the flag is on.
                if (_enablealphaNumericGSTAR && !string.IsNullOrEmpty(_alphaNumericZone))
                {
                       if (!_alphaNumericZone.Contains(" "))
                        {
                            bool isError = false;
                            // Matches when the first character is a digit. Combined with
                            // ValidateOnlyNumerics, it sends digit strings to the numeric branch.
                            Regex regexObj = new Regex(@"^[0-9]");
                            if (BRule.ValidateOnlyNumerics(_alphaNumericZone) && regexObj.IsMatch(_alphaNumericZone))
                            {
                                int zone = Convert.ToInt32(_alphaNumericZone);
                                // Only a single value from 0 to 9 passes: "7" is fine, while "12"
                                // is an error.
                                if (zone < 0 || zone > 9)
                                {
                                    isError = true;
                                }
                            }
                            else if (BRule.ValidateOnlyCharacters(_alphaNumericZone))
                            {
                                // Only the first letter is examined, after lowercasing, so "O" is
                                // rejected the same as "o" while "A" passes.
                                string singleChar = _alphaNumericZone.Substring(0, 1).ToLower();
                                if (singleChar.Equals("o") || singleChar.Equals("u") || singleChar.Equals("w") || singleChar.Equals("y"))
                                {
                                    isError = true;
                                }
                            }
                            else
                            {
                                // Text that neither ValidateOnlyNumerics with a leading digit nor
                                // ValidateOnlyCharacters accepts is an error.
                                isError = true;
                            }

                            if (isError == true)
                            {
                                SetDataError("AlphaNumericZone", string.Format("AlphaNumericZoneRangeError".Translate().ToString()), "txtAlphaNumericZone");
                            }
                        }
                }
                else if (_enablealphaNumericGSTAR)
                {
                    // Reached only with the flag on and empty text, so a zone is required once
                    // alphanumeric G-STAR is enabled.
                    if (string.IsNullOrEmpty(_alphaNumericZone) || _alphaNumericZone.Contains(" "))
                    {
                        SetDataError("AlphaNumericZone", string.Format("AlphaNumericZoneRangeError".Translate().ToString()), "txtAlphaNumericZone");
                    }
                }
            }
        }

        /// <summary>
        /// Validate AlphaNumericTroop.
        /// </summary>
        public void ValidateAlphaNumericTroop()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AlphaNumericTroop");
                // Same rules as the zone: one digit from 0 to 9, or characters whose first letter
                // is not o, u, w or y. A troop is required while the flag is on.
                if (_enablealphaNumericGSTAR && !string.IsNullOrEmpty(_alphaNumericTroop))
                {
                        if (!_alphaNumericTroop.Contains(" "))
                        {
                            bool isError = false;
                            Regex regexObj = new Regex(@"^[0-9]");
                            if (BRule.ValidateOnlyNumerics(_alphaNumericTroop) && regexObj.IsMatch(_alphaNumericTroop))
                            {
                                int troop = Convert.ToInt32(_alphaNumericTroop);
                                if (troop < 0 || troop > 9)
                                {
                                    isError = true;
                                }
                            }
                            else if (BRule.ValidateOnlyCharacters(_alphaNumericTroop))
                            {
                                string singleChar = _alphaNumericTroop.Substring(0, 1).ToLower();
                                if (singleChar.Equals("o") || singleChar.Equals("u") || singleChar.Equals("w") || singleChar.Equals("y"))
                                {
                                    isError = true;
                                }
                            }
                            else
                            {
                                isError = true;
                            }

                            if (isError == true)
                            {
                                SetDataError("AlphaNumericTroop", string.Format("AlphaNumericTroopRangeError".Translate().ToString()), "txtAlphaNumericTroop");
                            }
                        }
                }
                else if (_enablealphaNumericGSTAR)
                {
                    if (string.IsNullOrEmpty(_alphaNumericTroop) || _alphaNumericTroop.Contains(" "))
                    {
                        SetDataError("AlphaNumericTroop", string.Format("AlphaNumericTroopRangeError".Translate().ToString()), "txtAlphaNumericTroop");
                    }
                }
            }
        }

        /// <summary>
        /// Validate AlphaNumericVehicleID.
        /// </summary>
        public void ValidateAlphaNumericVehicleID()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("AlphaNumericVehicleID");

                // While alphanumeric G-STAR is off, no vehicle ID error is set, whatever the text.
                if (_enablealphaNumericGSTAR && !string.IsNullOrEmpty(_alphaNumericVehicleID))
                {
                    if (BRule.ValidateOnlyNumerics(_alphaNumericVehicleID))
                    {
                        Int16 alphaNumericVehicleIDValue;
                        try
                        {
                            alphaNumericVehicleIDValue = Convert.ToInt16(_alphaNumericVehicleID.ConvertvaluetolocalCulture());
                        }
                        catch (OverflowException)
                        {
                            alphaNumericVehicleIDValue = Int16.MaxValue;
                        }
                        // Accepts 1 to 999. The default "0" fails once the flag is on, and "40000"
                        // overflows to 32767 and fails.
                        if (alphaNumericVehicleIDValue < 1 || alphaNumericVehicleIDValue > 999)
                        {
                            SetDataError("AlphaNumericVehicleID", string.Format("AlphaNumericVehicleIDRange".Translate().ToString()), "txtAlphaNumericVehicleID");
                        }
                    }
                    else
                    {
                        SetDataError("AlphaNumericVehicleID", string.Format("AlphaNumericVehicleIDRange".Translate().ToString()), "txtAlphaNumericVehicleID");
                    }
                }
                else if (_enablealphaNumericGSTAR)
                {
                    // Empty text with the flag on is an error, so a vehicle ID is required.
                    SetDataError("AlphaNumericVehicleID", string.Format("AlphaNumericVehicleIDRange".Translate().ToString()), "txtAlphaNumericVehicleID");
                }
            }
        }

        /// <summary>
        /// Validate Selected EdacsSystem.
        /// </summary>
        public void ValidateSelectedEdacsSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                // These radio flags are passed with the EDACS errors both here and in the group
                // check.
                ErrorHandlingForRadios errorForRadios = ErrorHandlingForRadios.PortableRadio | ErrorHandlingForRadios.Astro25XG45NP | ErrorHandlingForRadios.Astro25XG100P;
                RemoveError("SelectedEdacsSystem");

                // A system that SystemsList no longer contains is unregistered and dropped before
                // the required check, so a removed system is reported as missing.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedEdacsSystem))
                {
                    RegisterEvent(null, _selectedEdacsSystem, ValidateSelectedSystem);
                    _selectedEdacsSystem = null;
                }

                // An EDACS system is required only while Conventional-EDACS Emergency is on.
                if (_convEDACSEmer)
                {
                    if (_selectedEdacsSystem == null)
                    {
                        SetDataError("SelectedEdacsSystem", "NoEdacsSystemErr".Translate().ToString(), "cmboEDACSEmerSystemHeader", errorForRadios);
                    }

                    if (_selectedEdacsSystem != null && _selectedEdacsSystem.GroupSet != null && _selectedEdacsSystem.GroupSet.SelectedEmergencyHomeGroup != null)
                    {
                        // Goes through the SelectedEdacsGroup setter, so the group's RefID is
                        // recorded and the group is validated. The system group set's
                        // SelectedEmergencyHomeGroup is taken on every run, replacing any group
                        // chosen before.
                        SelectedEdacsGroup = (EdacsGroupModel)_selectedEdacsSystem.GroupSet.SelectedEmergencyHomeGroup;
                    }
                }
            }

            // Runs even without a personality or with the flag off; the group check itself returns
            // at once when there is no personality.
            ValidateSelectedEdacsGroup();
        }

        /// <summary>
        /// Validate Selected EdacsGroup.
        /// </summary>
        public void ValidateSelectedEdacsGroup()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios errorForRadios = ErrorHandlingForRadios.PortableRadio | ErrorHandlingForRadios.Astro25XG45NP | ErrorHandlingForRadios.Astro25XG100P;
                RemoveError("SelectedEdacsGroup");

                // With no EDACS system selected, the group is neither dropped nor reported.
                if (_selectedEdacsSystem != null)
                {
                    // A group that the system's SystemsSet list does not contain is unregistered
                    // and cleared.
                    if (_selectedEdacsGroup != null && _selectedEdacsSystem != null && _selectedEdacsSystem.SystemsSet != null && !_selectedEdacsSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedEdacsGroup))
                    {
                        RegisterEvent(null, _selectedChannel, ValidateSelectedEdacsGroup);
                        _selectedEdacsGroup = null;
                    }

                    if (_convEDACSEmer)
                    {
                        if (_selectedEdacsGroup != null)
                        {
                            // A group with no ChannelName is cleared without an error in this
                            // pass. A later check finds it null and, unless something reassigns
                            // it, reports it as required.
                            if (string.IsNullOrEmpty(_selectedEdacsGroup.ChannelName))
                            {
                                _selectedEdacsGroup = null;
                            }
                        }
                        else
                        {
                            SetDataError("SelectedEdacsGroup", string.Format("EDACSEmerHomeChannelRequiredErrMsg".Translate().ToString()), "cmboEDACSEmerGroupHeader", errorForRadios);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate SelectedSystem.
        /// </summary>
        public void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedSystem");

                bool isError = false;
                string faultEventSource = string.Empty;
                string faultUserControlName = string.Empty;
                string error = string.Empty;
                ErrorHandlingForRadios analogError = ErrorHandlingForRadios.None;
                ErrorHandlingForRadios digitalError = ErrorHandlingForRadios.All;

                // setValidationError is false when Conventional-EDACS Emergency is on or when
                // Emergency G-STAR is exactly "Select"; it only chooses among the branches below.
                bool setValidationError = true;
                if (_convEDACSEmer || _selectedEmergencyGSTAR == "Select")
                {
                    setValidationError = false;
                }

                // A system missing from SystemsList is unregistered and cleared before any other
                // check.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem))
                {
                    RegisterEvent(null, _selectedSystem, ValidateSelectedSystem);
                    _selectedSystem = null;
                }

                bool isConvEmerSys = false;
                // isConvEmerSys is true when any P25 group set is marked IsConvEmerHomeSys; a null
                // set collection counts as none.
                if (CurrentPersonalityModel.GetSets<P25GroupSetModel>() != null)
                {
                    isConvEmerSys = CurrentPersonalityModel.GetSets<P25GroupSetModel>().Any(a =>a.IsConvEmerHomeSys);
                }

                // A conventional system is required only when such a group set exists. The error
                // is recorded here and set further down.
                if (_selectedSystem == null & isConvEmerSys)
                {
                    isError = true;
                    faultEventSource = "SelectedSystem";
                    faultUserControlName = "cmboSystemHeader";
                    error = string.Format("UseconvEmerSystem".Translate().ToString());
                }

                // With no system and any Emergency G-STAR text, including the default "Disable",
                // the channel is cleared without going through its setter.
                if (_selectedSystem == null && !string.IsNullOrEmpty(_selectedEmergencyGSTAR))
                {
                    // A "Program" selection replaces the generic error: isError is reset and the
                    // program message is set with all radio flags. For example, "Program" with no
                    // system gives that message alone.
                    if (_selectedEmergencyGSTAR.Contains("Program"))
                    {
                        isError = false;
                        SetDataError("SelectedSystem", string.Format("ConvEmerSysAndChanlErrWithEmerGStarProgram".Translate().ToString()), "cmboSystemHeader", digitalError);
                    }
                    _selectedChannel = null;
                }

                // Traced case by case, whenever isError is still true the branches end in the same
                // UseconvEmerSystem error with no radio flags, whether or not setValidationError
                // is set. isError already implies a null system, a flagged group set and a
                // non-empty source.
                if (isError & setValidationError)
                {
                    if (faultEventSource != string.Empty)
                    {
                        SetDataError(faultEventSource, error, faultUserControlName, analogError);
                    }
                }
                else if (isError & setValidationError && _selectedSystem != null && SelectedChannel == null)
                {
                    if (faultEventSource != string.Empty)
                    {
                        SetDataError(faultEventSource, error, faultUserControlName, analogError);
                    }
                }
                else if (isError)
                {
                    if (isConvEmerSys && !setValidationError && faultEventSource != string.Empty && _selectedSystem == null)
                    {
                        SetDataError(faultEventSource, error, faultUserControlName, analogError);
                    }
                }
            }

            // Always followed by the channel check, which reads the system settled above. It runs
            // even without a personality and then returns at once.
            ValidateSelectedChannel();
        }

        /// <summary>
        /// Validate the P25 group sets used as conventional emergency/home system.
        /// </summary>
        public void ValidateP25GroupSetConvHome()
        {
            if (CurrentPersonalityModel != null)
            {
                // Reruns each flagged P25 group set's own ValidateIsConvEmerHomeSys, on a list
                // copied with ToList before the loop.
                CurrentPersonalityModel.GetSets<P25GroupSetModel>().Where(a => a.IsConvEmerHomeSys).ToList().ForEach(a =>
                    { a.ValidateIsConvEmerHomeSys(); });
            }
        }

        /// <summary>
        /// Validate SelectedChannel.
        /// </summary>
        public void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedChannel");
                ErrorHandlingForRadios errorHandling = ErrorHandlingForRadios.None;
                bool setValidationError = true;
                // Uses the same rule as the system check: the required checks are relaxed when
                // Conventional-EDACS Emergency is on or Emergency G-STAR is exactly "Select".
                if (_convEDACSEmer || _selectedEmergencyGSTAR == "Select")
                {
                    setValidationError = false;
                }

                // A channel not in the selected system's SystemsSet list is unregistered and
                // cleared first, so the branches below see it as missing.
                if (_selectedChannel != null && _selectedSystem != null && _selectedSystem.SystemsSet != null && !_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                {
                    RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
                    _selectedChannel = null;
                }

                // The required check applies only to a visible system (IsHidden false) and only
                // while setValidationError holds.
                if (_selectedSystem != null & setValidationError && !_selectedSystem.IsHidden)
                {
                    if (_selectedChannel != null && !string.IsNullOrEmpty(_selectedChannel.Name))
                    {
                        // A system without a SystemsSet cannot hold the channel, so the channel is
                        // cleared and reported as required.
                        if (_selectedSystem.SystemsSet == null)
                        {
                            _selectedChannel = null;
                            SetDataError("SelectedChannel", string.Format("EmerHomeChannelRequiredErrMsg".Translate().ToString()), "cmboChannelHeader", errorHandling);
                        }
                        else if (!_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                        {
                            _selectedChannel = null;
                            SetDataError("SelectedChannel", string.Format("EmerHomeChannelRequiredErrMsg".Translate().ToString()), "cmboChannelHeader", errorHandling);
                        }
                        else if (_selectedChannel.HasError & setValidationError)
                        {
                            SetDataError("SelectedChannel", string.Format("ChannelErrMsg".Translate().ToString()), "cmboChannelHeader", errorHandling);
                        }
                    }
                    else
                    {
                        // A null channel, or one with an empty name, is reported as required.
                        SetDataError("SelectedChannel", string.Format("EmerHomeChannelRequiredErrMsg".Translate().ToString()), "cmboChannelHeader", errorHandling);
                    }
                }

                bool isConvEmerSys = false;
                if (CurrentPersonalityModel.GetSets<P25GroupSetModel>() != null)
                {
                    isConvEmerSys = CurrentPersonalityModel.GetSets<P25GroupSetModel>().Any(a => a.IsConvEmerHomeSys);
                }

                // With neither system nor channel and a flagged P25 group set, the generic message
                // is set. The program message replaces it only when setValidationError is off and
                // Emergency G-STAR is exactly "Program".
                if ((_selectedSystem == null && _selectedChannel == null) & isConvEmerSys)
                {
                    if (setValidationError)
                    {
                        SetDataError("SelectedChannel", string.Format("UseconvEmerChannel".Translate().ToString()), "cmboChannelHeader", errorHandling);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_selectedEmergencyGSTAR) && _selectedEmergencyGSTAR == "Program")
                        {
                            SetDataError("SelectedChannel", string.Format("ConvEmerSysAndChanlErrWithEmerGStarProgram".Translate().ToString()), "cmboChannelHeader", errorHandling);
                        }
                        else
                        {
                            SetDataError("SelectedChannel", string.Format("UseconvEmerChannel".Translate().ToString()), "cmboChannelHeader", errorHandling);
                        }
                    }
                }

                // Runs last, so it overrides everything above it. Whenever there is no channel and
                // Emergency G-STAR contains "Program", any SelectedChannel error is removed and
                // the program message is set, even without a flagged group set.
                if (_selectedChannel == null && !string.IsNullOrEmpty(_selectedEmergencyGSTAR) && _selectedEmergencyGSTAR.Contains("Program"))
                {
                    RemoveError("SelectedChannel");
                    SetDataError("SelectedChannel", string.Format("ConvEmerSysAndChanlErrWithEmerGStarProgram".Translate().ToString()), "cmboChannelHeader", errorHandling);
                }
            }
        }

        /// <summary>
        /// Assign Ref id on selected EdacsSystem.
        /// </summary>
        public void AssignRefIdOnEdacsSystem()
        {
            // 0 marks no selection; a ref of 0 resolves to nothing unless some system has RefID 0.
            _selectedEdacsSystemRef = _selectedEdacsSystem == null ? 0 : _selectedEdacsSystem.RefID;
        }

        /// <summary>
        /// Assign EdacsSystem on Ref id.
        /// </summary>
        public void AssignEdacsSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first SystemsList entry with a matching RefID is used.
                List<DataElementModel> edacsSystemName = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _selectedEdacsSystemRef).ToList();

                // The as cast yields null when the match is not an EDACSSystemModel, and no match
                // also gives null.
                _selectedEdacsSystem = (edacsSystemName.Count() > 0) ? edacsSystemName[0] as EDACSSystemModel : null;
                // RegisterEvent is called here with null as the previous value.
                RegisterEvent(_selectedEdacsSystem, null, ValidateSelectedEdacsSystem);

                // Validation may drop the resolved system again and may replace the group with the
                // system's emergency home group.
                ValidateSelectedEdacsSystem();
            }
        }

        /// <summary>
        /// Assign Ref id on selected EdacsGroup.
        /// </summary>
        public void AssignRefIdOnEdacsGroup()
        {
            _selectedEdacsGroupRef = _selectedEdacsGroup == null ? 0 : _selectedEdacsGroup.RefID;
        }

        /// <summary>
        /// Assign EdacsGroup on Ref id.
        /// </summary>
        public void AssignEdacsGroupOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Without a resolved EDACS system and its GroupSet, the group field is left as is
                // and only validated.
                if (_selectedEdacsSystem != null && _selectedEdacsSystem.GroupSet != null)
                {
                    List<ChildDataElementModel> edacsGroupName = _selectedEdacsSystem.GroupSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedEdacsGroupRef).ToList();
                    // First match by RefID; null when none matches or the match is not an
                    // EdacsGroupModel.
                    _selectedEdacsGroup = (edacsGroupName.Count() > 0) ? edacsGroupName[0] as EdacsGroupModel : null;
                    RegisterEvent(_selectedEdacsGroup, null, ValidateSelectedEdacsGroup);
                }

                ValidateSelectedEdacsGroup();
            }
        }

        /// <summary>
        /// Assign Ref id on SelectedSystem.
        /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            _selectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        /// <summary>
        /// Assign Ref id on SelectedChannel.
        /// </summary>
        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = _selectedChannel == null ? 0 : _selectedChannel.RefID;
        }

        /// <summary>
        /// Assign SelectedSystem on Ref id.
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                List<DataElementModel> selectedSystemName = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _selectedSystemRef).ToList();

                // First SystemsList match by RefID, or null when none matches or the entry is not
                // a SystemModel. Validating it also validates the channel.
                _selectedSystem = (selectedSystemName.Count() > 0) ? selectedSystemName[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSelectedSystem);
                
                ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// Assign SelectedChannel on Ref id.
        /// </summary>
        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_selectedSystem != null && _selectedSystem.SystemsSet != null)
                {
                    // Channels are matched by RefID in the selected system's SystemsSet, so the
                    // system must be resolved before this runs.
                    List<ChildDataElementModel> selectedChannelName = _selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedChannelRef).ToList();

                    _selectedChannel = (selectedChannelName.Count() > 0) ? selectedChannelName[0] : null;
                    RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
                }
                ValidateSelectedChannel();
                // The P25 group set checks are rerun after the channel is resolved, as in the
                // SelectedChannel setter.
                ValidateP25GroupSetConvHome();
            }
        }

        /// <summary>
        /// Assigns the ID on Ref.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            //// Call base.AssignReferenceOnID()
            base.AssignReferenceOnID();

            //// Fetch EdacsSystem using ref id.
            AssignEdacsSystemOnRefID();

            //// Fetch EdacsGroup using ref id.
            AssignEdacsGroupOnRefID();

            //// Fetch SelectedSystem using ref id.
            AssignSelectedSystemOnRefID();

            //// Fetch SelectedChannel using ref id.
            AssignSelectedChannelOnRefID();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            //// Call Base.SetDefaultValues()
            base.SetDefaultValues();

            //// Stealth Emergency - False
            _stealthEmergency = false;

            //// Conventional Emergency - False
            _convEDACSEmer = false;

            //// P25C Repeat Emergency - False
            _p25CRepeatEmer = false;

            //// RepeatEmerIndefini - False
            _repeatEmerIndefini = false;

            //// StartDelay - 360
            _startDelay = "360";

            //// Emergency Repeat - 5
            _emerRepeat = "5";

            //// Emergency GSTAR - Disable
            _selectedEmergencyGSTAR = "Disable";

            //// G-STAR - Key
            _selectedGSTAR = "Key";

            //// GSTAR StandardRange Field - True
            _gSTARIDStandardRange = true;

            //// GSTAR ExtendedRange Field - False
            _gSTARIDExtendedRange = false;

            //// GSTAR ID -0
            _gSTARID = "0";

            //// Enable AlphaNumeric GSTAR  - False
            _enablealphaNumericGSTAR = false;

            //// Vehicle ID - 0
            _alphaNumericVehicleID = "0";
        }

        /// <summary>
        /// Runs all of ConvEmerHomeChanModel's business rules
        /// </summary>
        public override void RunBusinessRule()
        {
            //// Call Base.RunBusinessRule()
            base.RunBusinessRule();

            //// Validate Conventional EDACS Emergency
            ValidateConvEDACSEmer();

            //// Validate StartDelay
            ValidateStartDelay();

            //// Validate EmerRepeat
            ValidateEmerRepeat();

            //// Validate GSTARID
            ValidateGSTARID();

            //// Validate AlphaNumericZone
            ValidateAlphaNumericZone();

            //// Validate AlphaNumericTroop
            ValidateAlphaNumericTroop();

            //// Validate AlphaNumericVehicleID
            ValidateAlphaNumericVehicleID();

            //// Validate SelectedEdacsSystem
            ValidateSelectedEdacsSystem();

            //// Validate SelectedEdacsGroup
            ValidateSelectedEdacsGroup();

            //// Validate SelectedSystem
            ValidateSelectedSystem();

            //// Validate SelectedChannel
            ValidateSelectedChannel();
        }
    }
}
