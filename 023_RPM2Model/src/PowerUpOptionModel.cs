namespace RPM2_Model
{
    using Jalvelin.PersonalityComparer.ModelComparer;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Yaml.Serialization;
    using RPM2_Utilities;

    /// <summary>
    /// Power Up Option Model
    /// </summary>
    /// <seealso cref="RPM2_Model.OptionsBase" />
    public class PowerUpOptionModel : OptionsBase
    {
        #region data members     
        /// <summary>
        /// The default personality value
        /// </summary>
        private bool _default;

        /// <summary>
        /// The System value
        /// </summary>
        private bool _sysGrp;

        /// <summary>
        /// The zone value
        /// </summary>
        private bool _zoneGrp;

        /// <summary>
        /// The selected system
        /// </summary>
        private SystemModel _selectedSystem;

        /// <summary>
        /// The selected channel group
        /// </summary>
        private ChildDataElementModel _selectedChannelGroup;

        /// <summary>
        /// Selected Zone
        /// </summary>
        private ZoneModel _selectedZone;

        /// <summary>
        /// Selected Channel Group
        /// </summary>
        private ChildDataElementModel _selectedZoneChannelGroup;

        /// <summary>
        /// The contrast
        /// </summary>
        private bool bContrast;

        /// <summary>
        /// Normal Contrast
        /// </summary>
        private int m_normContrast;

        /// <summary>
        /// Ignore AB Switch
        /// </summary>
        private bool _ignoreABSwitch;

        /// <summary>
        /// The external alarm
        /// </summary>
        private bool _externalAlarm;

        ///<summary>
        /// The external alarm 2 value
        /// </summary>
        private bool _externalAlarm2;

        /// <summary>
        /// External Alarm Restart
        /// </summary>
        private bool _externalAlarmRestart;

        /// <summary>
        /// Private mode Value
        /// </summary>
        private bool _privateMode;

        /// <summary>
        /// Keypad lock value
        /// </summary>
        private bool _keypadLock;

        /// <summary>
        /// Keypad State Value
        /// </summary>
        private bool _keypadState;

        /// <summary>
        /// Scan Value
        /// </summary>
        private bool _scan;

        /// <summary>
        /// Scan state value
        /// </summary>
        private bool _scanState;

        /// <summary>
        /// Audible tone value
        /// </summary>
        private bool _audibleTone;

        /// <summary>
        /// EDACS EDACS IP Auto Login Value
        /// </summary>
        private bool _eDACSEDACSIPAutoLogin;

        /// <summary>
        /// Zero Max Bad Entry Value
        /// </summary>
        private bool _zeroizeOnMaxBadEntries;

        /// <summary>
        /// Squelch Value
        /// </summary>
        private bool _squelch;

        /// <summary>
        /// Selected Squelch
        /// </summary>
        private int _selectedSquelchLevel;

        /// <summary>
        /// Pin Up Power
        /// </summary>
        private string _powerUpPin;

        /// <summary>
        /// MIN PIN Length value
        /// </summary>
        private string _minPinLength;

        /// <summary>
        /// MAX BAD Entry value
        /// </summary>
        private string _maxBadEntries;

        /// <summary>
        /// The external alarm 3
        /// </summary>
        private bool _externalAlarm3;

        /// <summary>
        /// Saves and Activates last known profile/group bank value.
        /// </summary>
        private bool _saveActivateProfile;

        /// <summary>
        /// The system ref
        /// </summary>
        private int _SelectedSystemRef;

        /// <summary>
        /// The selected channel group ref
        /// </summary>
        private int _selectedChannelGroupRef;

        /// <summary>
        /// The zone ref
        /// </summary>
        private int _SelectedZoneRef;

        /// <summary>
        /// The zone channel group ref
        /// </summary>
        private int _SelectedZoneChannelGroupRef;

        /// <summary>
        /// The show modified zone system warning
        /// </summary>
        private bool _showModZoneSysWarning;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerUpOptionModel"/> class.
        /// </summary>
        public PowerUpOptionModel()
            : base()
        {
            // Sets the element name before the defaults so the model is named when it reports
            // errors.
            this.ElementName = "Power Up Options";
            // No personality is attached yet at this point, so the warning check inside exits
            // early and only the field defaults take effect.
            this.SetDefaultValues();
        }

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [default].
        /// </summary>
        /// <value><c>true</c> if [default]; otherwise, <c>false</c>.</value>
        [CompareProperty("Default", 1, false, "", "", false)]
        [Field(FieldName = "Default", SupportedRadios = ErrorHandlingForRadios.APX_ALL), DefaultValue(true)]
        public bool Default
        {
            // Default, SysGrp and ZoneGrp act as one three-way choice: setting any of them to true
            // clears the other two.
            get
            {
                return this._default;
            }

            set
            {
                // Assigning false changes no field. One of the three stays set until another is
                // set to true, so the choice can't end up with none selected.
                if (value)
                {
                    this._default  = true;
                    this._sysGrp   = false;
                    this._zoneGrp  = false;
                }

                // Validation runs even when false is assigned, because which choice is active
                // decides whether a missing system, zone or channel/group counts as an error.
                ValidateSelectedSystem();
                ValidateSelectedChannelGroup();
                ValidateSelectedZone();
                // The zone channel/group check is skipped when every knob of the selected zone
                // that has a system uses a BEON system.
                if (!this.isOnlyBeon())
                {
                    ValidateSelectedZoneChannelGroup();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [system group].
        /// </summary>
        /// <value><c>true</c> if [system group]; otherwise, <c>false</c>.</value>
        [CompareProperty("System/Group", 2, false, "", "", false)]
        [Field(FieldName = "SysGrp", SupportedRadios = ErrorHandlingForRadios.APX_ALL), DefaultValue(false)]
        public bool SysGrp
        {
            get
            {
                return this._sysGrp;
            }

            set
            {
                // Same exclusive-choice rule as Default: only true moves the selection here.
                if (value)
                {
                    this._default = false;
                    this._sysGrp  = true;
                    this._zoneGrp = false;
                }

                ValidateSelectedSystem();
                ValidateSelectedChannelGroup();
                ValidateSelectedZone();
                if (!this.isOnlyBeon())
                {
                    ValidateSelectedZoneChannelGroup();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [zone group].
        /// </summary>
        /// <value><c>true</c> if [zone group]; otherwise, <c>false</c>.</value>
        [CompareProperty("Zone/Group", 3, false, "", "", false)]
        [Field(FieldName = "ZoneGrp", SupportedRadios = ErrorHandlingForRadios.APX_ALL), DefaultValue(false)]
        public bool ZoneGrp
        {
            get
            {
                return this._zoneGrp;
            }

            set
            {
                // Same exclusive-choice rule as Default: only true moves the selection here.
                if (value)
                {
                    this._default  = false;
                    this._sysGrp   = false;
                    this._zoneGrp  = true;
                }

                ValidateSelectedSystem();
                ValidateSelectedChannelGroup();
                ValidateSelectedZone();
                if (!this.isOnlyBeon())
                {
                    ValidateSelectedZoneChannelGroup();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected system object.
        /// </summary>
        /// <value>The selected system.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.APX_ALL)]
        [CompareProperty("System/Group: System", 4, true, "Name", "", false)]
        public SystemModel SelectedSystem
        {
            get
            {
                return this._selectedSystem;
            }

            set
            {
                // Moves the validation hook from the old system to the new one before the field
                // changes, so edits to a system that is no longer selected stop triggering
                // validation here.
                this.RegisterEvent(value, this._selectedSystem, this.ValidateSelectedSystem);
                this._selectedSystem = value;
                // Keeps SelectedSystemRef in step with the object; the ref is 0 when the system is
                // null.
                this.AssignRefIdOnSelectedSystem();
                this.ValidateSelectedSystem();
                // A new system can make the current channel/group invalid, so the channel/group is
                // checked again here.
                this.ValidateSelectedChannelGroup();
            }
        }

        /// <summary>
        /// Gets or sets the selected system reference.
        /// </summary>
        /// <value>The selected system reference.</value>
        public int SelectedSystemRef
        {
            get
            {
                return this._SelectedSystemRef;
            }

            set
            {
                // Setting the ref resolves it against the personality's system list, so the object
                // and its ref stay paired. The object is only looked up when a personality is
                // attached.
                this._SelectedSystemRef = value;
                this.AssignSelectedSystemOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets the selected channel group attribute object.
        /// </summary>
        /// <value>The selected channel group object.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System:Channel/Group", SupportedRadios = ErrorHandlingForRadios.APX_ALL)]
        public ChildDataElementModel SelectedChannelGroup
        {
            get
            {
                return this._selectedChannelGroup;
            }

            set
            {
                // The hook follows the channel/group object the same way SelectedSystem does for
                // systems.
                this.RegisterEvent(value, this._selectedChannelGroup, this.ValidateSelectedChannelGroup);
                this._selectedChannelGroup = value;
                this.AssignRefIdOnSelectedChannelGroup();
                // Validation is skipped when the selected system's runtime type name is one of
                // these two view-model types. Any other system type, or a null system, goes
                // through the usual checks.
                if (this.SelectedSystem != null &&
                    this.SelectedSystem.GetType().ToString() != "RPM2_ViewModel.BeOnSystem" &&
                    this.SelectedSystem.GetType().ToString() != "RPM2_ViewModel.MCPTTSystem")
                {
                    this.ValidateSelectedChannelGroup();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected channel group reference.
        /// </summary>
        /// <value>The selected channel group reference.</value>
        public int SelectedChannelGroupRef
        {
            get
            {
                return this._selectedChannelGroupRef;
            }

            set
            {
                // The ref is only resolved when a personality is attached and the selected system
                // has a channel/group set. Otherwise only the number is stored.
                this._selectedChannelGroupRef = value;
                this.AssignSelectedChannelGroupOnRefID();
            }
        }

        /// <summary>
        /// Gets the name of the selected channel group.
        /// </summary>
        /// <value>The name of the selected channel group.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("System/Group: Channel/Group", 5, true)]
        public string SelectedChannelGroupName
        {
            get
            {
                // Shown in comparisons as Order and Name joined by a space, for example order 3
                // and name "Dispatch" gives "3 Dispatch". It is empty when nothing is selected.
                if (this._selectedChannelGroup != null)
                {
                    return this._selectedChannelGroup.Order + " " + this._selectedChannelGroup.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the selected zone object.
        /// </summary>
        /// <value>The selected zone object.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Zone", SupportedRadios = ErrorHandlingForRadios.APX_ALL)]
        [CompareProperty("Zone/Group: Zone", 6, true, "Name", "", false)]
        public ZoneModel SelectedZone
        {
            get
            {
                return this._selectedZone;
            }

            set
            {
                // The hook follows the zone object so edits to the previously selected zone no
                // longer revalidate it here.
                this.RegisterEvent(value, this._selectedZone, this.ValidateSelectedZone);
                this._selectedZone = value;
                this.AssignRefIdOnSelectedZoneGroup();
                // Validating the zone also clears the zone channel/group when the zone becomes
                // null.
                this.ValidateSelectedZone();
            }
        }

        /// <summary>
        /// Gets or sets the selected zone reference.
        /// </summary>
        /// <value>The selected zone reference.</value>
        public int SelectedZoneRef
        {
            get
            {
                return this._SelectedZoneRef;
            }

            set
            {
                // Resolved against the personality's zone list. If nothing matches, the zone
                // becomes null.
                this._SelectedZoneRef = value;
                this.AssignSelectedZoneOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets the selected zone channel group.
        /// </summary>
        /// <value>The selected zone channel group.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Zone:Channel/Group", SupportedRadios = ErrorHandlingForRadios.APX_ALL)]
        public ChildDataElementModel SelectedZoneChannelGroup
        {
            get
            {
                return this._selectedZoneChannelGroup;
            }

            set
            {
                this.RegisterEvent(value, this._selectedZoneChannelGroup, this.ValidateSelectedZoneChannelGroup);
                this._selectedZoneChannelGroup = value;
                this.AssignRefIdOnSelectedZoneChanGroup();
                // The zone channel/group is only checked when the zone has at least one knob with
                // a non-BEON system.
                if (!this.isOnlyBeon())
                {
                    ValidateSelectedZoneChannelGroup();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected zone channel group reference.
        /// </summary>
        /// <value>The selected zone channel group reference.</value>
        public int SelectedZoneChannelGroupRef
        {
            get
            {
                return this._SelectedZoneChannelGroupRef;
            }

            set
            {
                // Resolved against the selected zone's knobs. This needs the zone to be set first.
                this._SelectedZoneChannelGroupRef = value;
                this.AssignSelectedZoneChannelOnRefID();
            }
        }

        /// <summary>
        /// Gets the name of the selected zone channel group.
        /// </summary>
        /// <value>The name of the selected zone channel group.</value>
        [CompareProperty("Zone/Group: Channel/Group", 7, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedZoneChannelGroupName
        {
            get
            {
                if (this._selectedZoneChannelGroup != null)
                {
                    // Built the same way as SelectedChannelGroupName: Order, a space, then Name.
                    return this._selectedZoneChannelGroup.Order + " " + this._selectedZoneChannelGroup.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [contrast].
        /// </summary>
        /// <value><c>true</c> if [contrast]; otherwise, <c>false</c>.</value>
        [CompareProperty("Contrast", 8, false, "", "", false)]
        [DefaultValue(false)]
        public bool Contrast
        {
            get
            {
                return this.bContrast;
            }

            set
            {
                this.bContrast = value;
            }
        }

        /// <summary>
        /// Gets or sets the normal contrast.
        /// </summary>
        /// <value>The normal contrast.</value>
        [DefaultValue("60")]
        public int NormContrast
        {
            get
            {
                return this.m_normContrast;
            }

            set
            {
                this.m_normContrast = value;
            }
        }

        /// <summary>
        /// Gets the for comparer.
        /// </summary>
        /// <value>For Comparer.</value>
        [CompareProperty("Normal Contrast", 9, false)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ForComparer
        {
            // Scales the stored contrast down to a step number for comparison. Integer division
            // drops any remainder.
            get
            {
                // If the active radio type is not known, the default contrast step is used.
                if (this.CurrentPersonalityModel != null && this.CurrentPersonalityModel.PersonalitySynopsisModel != null && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
                {
                    // Three radio types use a step of 20 rather than 10. With the default of 60,
                    // the step is 3 on these radios and 6 on the others, and 65 gives 3 on these
                    // radios.
                    if (((this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX4000)) ||
                        (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XE)) ||
                        (this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.APX8000Xe))))
                    {
                        return this.m_normContrast / 20;
                    }
                    else
                    {
                        return this.m_normContrast / 10;
                    }
                }
                else
                {
                    // If the active radio type is not known, the step of 10 is used.
                    return this.m_normContrast / 10;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore AB switch].
        /// </summary>
        /// <value><c>true</c> if [ignore AB switch]; otherwise, <c>false</c>.</value>
        [CompareProperty("Ignore AB Switch", 14, false, "", "", false)]
        [DefaultValue("false")]
        public bool IgnoreABSwitch
        {
            get
            {
                return this._ignoreABSwitch;
            }

            set
            {
                this._ignoreABSwitch = value;
                // Ignoring the AB switch removes the switch conflict, so the warning state is
                // worked out again.
                this.IsPowerupWarningNeeded();
            }
        }

         /// <summary>
        /// Gets or sets a value indicating whether [external alarm].
        /// </summary>
        /// <value><c>true</c> if [external alarm]; otherwise, <c>false</c>.</value>
        [CompareProperty("External Alarm 1", 18, false, "", "", false)]
        [DefaultValue("false")]
        public bool ExternalAlarm
        {
            get
            {
                return this._externalAlarm;
            }

            set
            {
                this._externalAlarm = value;
            }
        }

        /// <summary>
        /// Gets or sets the external alarm2.
        /// </summary>
        /// <value>
        /// The external alarm2.
        /// </value>
          [CompareProperty("External Alarm 2", 19, false, "", "", false)]
        [DefaultValue("false")]
        public bool ExternalAlarm2
        {
            get
            {
                return this._externalAlarm2;
            }

            set
            {
                this._externalAlarm2 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [external alarm restart].
        /// </summary>
        /// <value><c>true</c> if [external alarm restart]; otherwise, <c>false</c>.</value>
        [CompareProperty("External Alarm Restart", 21, false, "", "", false)]
        [DefaultValue("false")]
        public bool ExternalAlarmRestart
        {
            get
            {
                return this._externalAlarmRestart;
            }

            set
            {
                this._externalAlarmRestart = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [private mode].
        /// </summary>
        /// <value><c>true</c> if [private mode]; otherwise, <c>false</c>.</value>
        [CompareProperty("Private Mode", 23, false, "", "", false)]
        [DefaultValue("false")]
        public bool PrivateMode
        {
            get
            {
                return this._privateMode;
            }

            set
            {
                this._privateMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [keypad lock].
        /// </summary>
        /// <value><c>true</c> if [keypad lock]; otherwise, <c>false</c>.</value>
        [CompareProperty("Keypad Lock", 15, false, "", "", false)]
        [Field(FieldName = "KeypadLock", SupportedRadios = ErrorHandlingForRadios.XG100P_XG100M_XL185P_22DAUGUST2014 | ErrorHandlingForRadios.XG25P | ErrorHandlingForRadios.XG25M | ErrorHandlingForRadios.APX_ALL)]
        [DefaultValue("false")]
        public bool KeypadLock
        {
            get
            {
                return this._keypadLock;
            }

            set
            {
                this._keypadLock = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [keypad state].
        /// </summary>
        /// <value><c>true</c> if [keypad state]; otherwise, <c>false</c>.</value>
        [CompareProperty("Keypad State", 16, false, "", "", false)]
        [DefaultValue("false")]
        public bool KeypadState
        {
            get
            {
                return this._keypadState;
            }

            set
            {
                this._keypadState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [scan].
        /// </summary>
        /// <value><c>true</c> if [scan]; otherwise, <c>false</c>.</value>
        [CompareProperty("Scan", 12, false, "", "", false)]
        [DefaultValue("false")]
        public bool Scan
        {
            get
            {
                return _scan;
            }

            set
            {
                this._scan = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [scan state].
        /// </summary>
        /// <value><c>true</c> if [scan state]; otherwise, <c>false</c>.</value>
        [CompareProperty("Scan State", 13, false, "", "", false)]
        [DefaultValue("false")]
        public bool ScanState
        {
            get
            {
                return _scanState;
            }

            set
            {
                this._scanState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [audible tone].
        /// </summary>
        /// <value><c>true</c> if [audible tone]; otherwise, <c>false</c>.</value>
        [CompareProperty("Audible Tone", 22, false, "", "", false)]
        [DefaultValue("false")]
        public bool AudibleTone
        {
            get
            {
                return _audibleTone;
            }

            set
            {
                this._audibleTone = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating EDACS EDACS IP Auto login.
        /// </summary>
        /// <value><c>true</c> EDACS /EDACS IP Auto Login; otherwise, <c>false</c>.</value>
        [CompareProperty("EDACS/EDACS IP Auto Login", 17, false, "", "", false)]
        [DefaultValue("false")]
        public bool EDACSEDACSIPAutoLogin
        {
            get
            {
                return _eDACSEDACSIPAutoLogin;
            }

            set
            {
                this._eDACSEDACSIPAutoLogin = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating [Pin Zeroize On Max Bad Entry].
        /// </summary>
        /// <value><c>true</c> [Pin Zeroize On Max Bad Entry]; otherwise, <c>false</c>.</value>
        [CompareProperty("PIN ENTRY Zeroize On Maximum Bad Entries", 27, false, "", "", false)]
        [DefaultValue("false")]
        public bool ZeroizeOnMaxBadEntries
        {
            get
            {
                return _zeroizeOnMaxBadEntries;
            }

            set
            {
                this._zeroizeOnMaxBadEntries = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [squelch].
        /// </summary>
        /// <value><c>true</c> if [squelch]; otherwise, <c>false</c>.</value>
        [CompareProperty("Squelch", 10, false, "", "", false)]
        [DefaultValue("false")]
        public bool Squelch
        {
            get
            {
                return _squelch;
            }

            set
            {
                this._squelch = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected squelch level.
        /// </summary>
        /// <value>The selected squelch level.</value>
        [CompareProperty("Squelch Level", 11, false, "", "", false)]
        [DefaultValue("9")]
        public int SelectedSquelchLevel
        {
            get
            {
                return _selectedSquelchLevel;
            }

            set
            {
                this._selectedSquelchLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the up power pin.
        /// </summary>
        /// <value>The up power pin.</value>
        [CompareProperty("PIN ENTRY PowerUp Pin", 24, false, "", "", false)]
        [Field(FieldName = "Power Up Pin", SupportedRadios = ErrorHandlingForRadios.XG100P_XG100M_XL185P_4_MAY_2015 | ErrorHandlingForRadios.APX_ALL)]
        [DefaultValue("")]
        public string PowerUpPin
        {
            get
            {
                return this._powerUpPin;
            }

            set
            {
                this._powerUpPin = value;
                // The PIN is checked against the current MinPinLength. Changing MinPinLength on
                // its own does not re-check the PIN.
                this.ValidatePowerUpPin();
            }
        }

        /// <summary>
        /// Gets or sets the minimum pin length.
        /// </summary>
        /// <value>The minimum pin length.</value>
        [CompareProperty("PIN ENTRY Minimun Pin Length", 25, false, "", "", false)]
        [Field(FieldName = "Min Pin Length", SupportedRadios = ErrorHandlingForRadios.XG100P_XG100M_XL185P_4_MAY_2015 | ErrorHandlingForRadios.APX_ALL)]
        [DefaultValue("0")]
        public string MinPinLength
        {
            get
            {
                return this._minPinLength;
            }

            set
            {
                this._minPinLength = value;
                // Non-numeric or empty input is replaced by "0" inside the validator.
                this.ValidateMinPinLength();
            }
        }

        /// <summary>
        /// Gets or sets the maximum bad entry.
        /// </summary>
        /// <value>The maximum bad entry.</value>
        [CompareProperty("PIN ENTRY Maximum # Bad Entries", 26, false, "", "", false)]
        [Field(FieldName = "Max Bad Entries", SupportedRadios = ErrorHandlingForRadios.XG100P_XG100M_XL185P_4_MAY_2015 | ErrorHandlingForRadios.APX_ALL)]
        [DefaultValue("5")]
        public string MaxBadEntries
        {
            get
            {
                return this._maxBadEntries;
            }

            set
            {
                this._maxBadEntries = value;
                // The range is only enforced while ZeroizeOnMaxBadEntries is on. Turning that flag
                // on does not re-check the stored value by itself; RunBusinessRule does.
                this.ValidateMaxBadEntries();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [external alarm3].
        /// </summary>
        /// <value><c>true</c> if [external alarm3]; otherwise, <c>false</c>.</value>
        [CompareProperty("External Alarm 3", 20, false, "", "", false)]
        [DefaultValue("false")]
        public bool ExternalAlarm3
        {
            get
            {
                return this._externalAlarm3;
            }

            set
            {
                this._externalAlarm3 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save activate profile].
        /// </summary>
        /// <value><c>true</c> if [save activate profile]; otherwise, <c>false</c>.</value>
        [CompareProperty("Save and Activate Last Known Profile/Group Bank", 21, false, "", "", false)]
        [DefaultValue("false")]
        public bool SaveActivateProfile
        {
            get
            {
                return this._saveActivateProfile;
            }

            set
            {
                this._saveActivateProfile = value;
            }
        }

        /// <summary>
        /// Gets the modified zone system warning.
        /// </summary>
        /// <value>The modified zone system warning.</value>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool GetShowZoneSysWarning
        {
            get
            {
                // True only when a few channel switches select zones or systems: see
                // IsPowerupWarningNeeded.
                return this._showModZoneSysWarning;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets to default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // Only these fields get non-default values. Every other flag keeps the default of
            // false for bool, and SysGrp and ZoneGrp stay false so Default is the active choice.
            this._default                = true;
            this._selectedSquelchLevel   = 9;
            this._powerUpPin             = string.Empty;
            this._minPinLength           = "0";
            this._maxBadEntries          = "5";
            this.m_normContrast          = 60;
            this._saveActivateProfile    = false;
            // Clears any stale warning flag. Nothing more is done while no personality is
            // attached.
            this.IsPowerupWarningNeeded();
        }

          /// <summary>
        /// Validates the selected system.
        /// </summary>
        private void ValidateSelectedSystem()
        {
            // All checks need the personality's lists. Without a personality no errors are set or
            // cleared.
            if (this.CurrentPersonalityModel != null)
            {
                // Errors are removed by matching message text, and this clears every error for the
                // property named in a matching entry.
                this.ClearSpecificErrorsByText(Translator.Translate.Translate("SysReqErrMsg").ToString());

                // Checks whether selected system is available in Combobox list
                if (this._selectedSystem != null && !this.CurrentPersonalityModel.SystemsList.Contains(this._selectedSystem))
                {
                    this.RegisterEvent(null, this._selectedSystem, this.ValidateSelectedSystem);
                    this._selectedSystem = null;
                }

                if (this._selectedSystem == null)
                {
                    // Assigned through the property so the channel/group's hook and ref are
                    // cleared too. The required-system error is only raised when System/Group is
                    // the active choice.
                    this.SelectedChannelGroup = null;
                    if (this._sysGrp)
                    {
                        this.SetDataError("SelectedSystem", Translator.Translate.Translate("SysReqErrMsg").ToString(), "cmboSystemHeader");
                    }
                }

                // A change of system can change whether the switch conflict applies to the current
                // choice.
                this.IsPowerupWarningNeeded();
            }
        }

        /// <summary>
        /// Validates the selected channel group.
        /// </summary>
        private void ValidateSelectedChannelGroup()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Starts from a clean state so an error stays only if a check below sets it again.
                this.RemoveError("SelectedChannelGroup");
                // The channel/group errors apply only to these radio families.
                ErrorHandlingForRadios allRadios = ErrorHandlingForRadios.APXV1_V2_30Sept2015 | ErrorHandlingForRadios.XG25P | ErrorHandlingForRadios.XG25M;

                // Checks whether the channel is available in list
                if (this._selectedChannelGroup != null)
                {
                    if (this._selectedSystem != null)
                    {
                        // Checks whether selected system and selected system in RefID list
                        if (null != this._selectedSystem.SystemsSet && !this._selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(this._selectedChannelGroup))
                        {
                            this.RegisterEvent(null, this._selectedChannelGroup, this.ValidateSelectedSystem);
                            this._selectedChannelGroup = null;
                        }
                    }
                }

                // Checks whether the Selected system is group
                if (this._sysGrp && this._selectedSystem != null)
                {
                    if (!this._selectedSystem.IsHidden)
                    {
                        if (this._selectedChannelGroup != null)
                        {
                            // Checks whether selected Channel is available if it is CONV
                            if (this._selectedSystem.Type == ModelSystemType.CONVENTIONAL)
                            {
                                ConvSetModel convSet = (ConvSetModel)this._selectedSystem.SystemsSet;
                                if (convSet == null)
                                {
                                    this._selectedChannelGroup = null;
                                    this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                    return;
                                }
                                else
                                {
                                    bool bflag = false;
                                    ConvChannelModel chan = (ConvChannelModel)this._selectedChannelGroup;
                                    // The selection is matched by Order, and only entries with a
                                    // name count. The selection is then replaced by the instance
                                    // from the set, so a stale copy with the same order is swapped
                                    // for the live entry.
                                    foreach (ConvChannelModel channel in convSet.ListOfChannelOrGroup)
                                    {
                                        if (channel.Order == chan.Order && !string.IsNullOrEmpty(channel.Name))
                                        {
                                            this._selectedChannelGroup = channel;
                                            bflag = true;
                                            break;
                                        }
                                    }

                                    // No named entry at the same order means the slot was emptied
                                    // or removed, so the selection is cleared and the field
                                    // flagged as required.
                                    if (!bflag || chan == null)
                                    {
                                        this._selectedChannelGroup = null;
                                        this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                        return;
                                    }
                                }
                            }

                            // Checks whether selected Channel is available if it is CONVENTIONAL_P25
                            else if (this._selectedSystem.Type == ModelSystemType.P25CONVSYS)
                            {
                                P25ConvSetModel convSet = (P25ConvSetModel)this._selectedSystem.SystemsSet;
                                if (convSet == null)
                                {
                                    this._selectedChannelGroup = null;
                                    this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                    return;
                                }
                                else
                                {
                                    bool bflag = false;
                                    P25ConvChannelModel chan = (P25ConvChannelModel)this._selectedChannelGroup;
                                    foreach (P25ConvChannelModel channel in convSet.ListOfChannelOrGroup)
                                    {
                                        if (channel.Order == chan.Order && !string.IsNullOrEmpty(channel.Name))
                                        {
                                            this._selectedChannelGroup = channel;
                                            bflag = true;
                                            break;
                                        }
                                    }

                                    if (!bflag || chan == null)
                                    {
                                        this._selectedChannelGroup = null;
                                        this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                        return;
                                    }
                                }
                            }

                            // Checks whether selected channel is available if it is TRUNKED_P25
                            else if (this._selectedSystem.Type == ModelSystemType.P25TRKSYS)
                            {
                                P25GroupSetModel p25trkSet = (P25GroupSetModel)this._selectedSystem.SystemsSet;
                                if (p25trkSet == null)
                                {
                                    this._selectedChannelGroup = null;
                                    this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                    return;
                                }
                                else
                                {
                                    bool bflag = false;
                                    P25GroupModel chan = (P25GroupModel)this._selectedChannelGroup;
                                    foreach (P25GroupModel group in p25trkSet.ListOfChannelOrGroup)
                                    {
                                        if (group.Order == chan.Order && !string.IsNullOrEmpty(group.Name))
                                        {
                                            this._selectedChannelGroup = group;
                                            bflag = true;
                                            break;
                                        }
                                    }

                                    if (!bflag || chan == null)
                                    {
                                        this._selectedChannelGroup = null;
                                        this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                        return;
                                    }
                                }
                            }

                            // Checks whether selected channel is available if it is TRUNKED_EDACS
                            else if (this._selectedSystem.Type == ModelSystemType.TRUNKED)
                            {
                                EdacsGroupSetModel edacsSet = (EdacsGroupSetModel)this._selectedSystem.SystemsSet;
                                if (edacsSet == null)
                                {
                                    this._selectedChannelGroup = null;
                                    this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                    return;
                                }
                                else
                                {
                                    bool bflag = false;
                                    EdacsGroupModel chan = (EdacsGroupModel)this._selectedChannelGroup;
                                    foreach (EdacsGroupModel grp in edacsSet.ListOfChannelOrGroup)
                                    {
                                        if (grp.Order == chan.Order && !string.IsNullOrEmpty(grp.Name))
                                        {
                                            this._selectedChannelGroup = grp;
                                            bflag = true;
                                            break;
                                        }
                                    }

                                    if (!bflag || chan == null)
                                    {
                                        this._selectedChannelGroup = null;
                                        this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                        return;
                                    }
                                }
                            }

                            // Checks whether selected channel is available if it is EASYS
                            else if (this._selectedSystem.Type == ModelSystemType.EASYS)
                            {
                                EdacsIpGroupSetModel edacsIPSet = (EdacsIpGroupSetModel)this._selectedSystem.SystemsSet;
                                if (edacsIPSet == null)
                                {
                                    this._selectedChannelGroup = null;
                                    this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                    return;
                                }
                                else
                                {
                                    bool bflag = false;
                                    EdacsIpGroupModel chan = (EdacsIpGroupModel)this._selectedChannelGroup;
                                    foreach (EdacsIpGroupModel grp in edacsIPSet.ListOfChannelOrGroup)
                                    {
                                        if (grp.Order == chan.Order && !string.IsNullOrEmpty(grp.Name))
                                        {
                                            this._selectedChannelGroup = grp;
                                            bflag = true;
                                            break;
                                        }
                                    }

                                    if (!bflag || chan == null)
                                    {
                                        this._selectedChannelGroup = null;
                                        this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                                        return;
                                    }
                                }
                            }
                        }
                        else if ((this._selectedSystem.Type != ModelSystemType.BEONSYS) &&
                            (this._selectedSystem.Type != ModelSystemType.MCPTTSYS))
                        {
                            // Throws error if channel is not selected
                            this.SetDataError("SelectedChannelGroup", string.Format(Translator.Translate.Translate("ChannelGroupRequiredErrMsg").ToString()), "cmboChannelHeader", allRadios);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the selected zone.
        /// </summary>
        private void ValidateSelectedZone()
        {
            if (this.CurrentPersonalityModel != null)
            { 
                // Same text-based clearing as for the system, using the zone-required message.
                this.ClearSpecificErrorsByText(Translator.Translate.Translate("ZoneReqErrMsg").ToString());

                // Checks whether selected Zone is available in Combobox list
                if (this._selectedZone != null && !this.CurrentPersonalityModel.ZonesList.Contains(this._selectedZone))
                {
                    this.RegisterEvent(null, this._selectedZone, this.ValidateSelectedZone);
                    this._selectedZone = null;
                }

                if (this._selectedZone == null)
                {
                    // Clearing the zone also clears its channel/group through the property, which
                    // resets the ref and hook. The required-zone error is only raised when
                    // Zone/Group is the active choice.
                    this.SelectedZoneChannelGroup = null;
                    if (this._zoneGrp)
                    {
                        this.SetDataError("SelectedZone", Translator.Translate.Translate("ZoneReqErrMsg").ToString(), "cmboZoneHeader");
                    }
                }

                this.IsPowerupWarningNeeded();
            }
        }

        /// <summary>
        /// Determines whether channel is configured as BEON or not.
        /// </summary>
        /// <returns><c>true</c> if the channel is BEON; otherwise, <c>false</c>.</returns>
        private bool isOnlyBeon()
        {
            bool isBeon = false;
            // With no zone or an empty knob list this returns false, so the zone channel/group
            // still gets checked. Knobs with no system don't count either way.
            if ((this._selectedZone != null) && (this._selectedZone.KnobList.Any()))
            {
                return !this._selectedZone.KnobList.Cast<ZoneKnobModel>().Any(a => a.SelectedSystem != null && a.SelectedSystem.Type != ModelSystemType.BEONSYS);
            }

            return isBeon;
        }
        /// <summary>
        /// Validates the power up pin.
        /// </summary>
        private void ValidatePowerUpPin()
        {
            if (this.CurrentPersonalityModel != null)
            { 
                this.RemoveError("PowerUpPin");
                double pinLength = Convert.ToDouble(this.MinPinLength);
                if (!string.IsNullOrEmpty(this._powerUpPin) && BRule.ValidateOnlyNumerics(this._powerUpPin))
                {
                    // A minimum only applies when it is between 1 and 10. For example, a minimum
                    // of 4 with PIN "12" is an error, while "1234" is not.
                    if ((this._powerUpPin.Length < pinLength) && (pinLength >= 1 && pinLength <= 10))
                    {
                        this.SetDataError("PowerUpPin", Translator.Translate.Translate("PowerUpPinErrInfo").ToString() + " " + pinLength + " " + Translator.Translate.Translate("Chars").ToString(), "pwdPowerUpPin");
                    }
                }
                else if (pinLength > 0 && pinLength >= 1 && pinLength <= 10)
                {
                    this.SetDataError("PowerUpPin", Translator.Translate.Translate("PowerUpPinErrInfo").ToString() + " " + pinLength + " " + Translator.Translate.Translate("Chars").ToString(), "pwdPowerUpPin");
                }
            }
        }

        /// <summary>
        /// Validates the minimum pin length.
        /// </summary>
        private void ValidateMinPinLength()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("MinPinLength");
                if (!string.IsNullOrEmpty(this._minPinLength) && BRule.ValidateOnlyNumerics(this._minPinLength))
                {
                    double minPinLength = Convert.ToDouble(this._minPinLength);
                    // The valid range is 0 to 10 inclusive, and 0 means no minimum.
                    if (minPinLength < 0 || minPinLength > 10)
                    {
                        this.SetDataError("MinPinLength", string.Format(Translator.Translate.Translate("MinPINLengthErrInfo").ToString()), "txtMinPinLength");
                    }
                }
                else
                {
                    // Assigned through the property, so the "0" is validated once more and any
                    // error for the field is cleared.
                    this.MinPinLength = "0";
                }
            }
        }

        /// <summary>
        /// Validates the maximum bad entries.
        /// </summary>
        private void ValidateMaxBadEntries()
        {
            if (this.CurrentPersonalityModel != null)
            {
                this.RemoveError("MaxBadEntries");

                // With zeroize off, any value is accepted and any old error has just been removed.
                if (this._zeroizeOnMaxBadEntries == true)
                {
                    if (!string.IsNullOrEmpty(this._maxBadEntries) && BRule.ValidateOnlyNumerics(this._maxBadEntries))
                    {
                        double maxBadEntries = Convert.ToDouble(this._maxBadEntries);
                        // The valid range is 1 to 15 bad entries. Empty or non-numeric input is
                        // also an error here instead of being reset.
                        if (maxBadEntries < 1 || maxBadEntries > 15)
                        {
                            this.SetDataError("MaxBadEntries", string.Format(Translator.Translate.Translate("MaxBadEntriesErrInfo").ToString()), "txtMaxBadEntries");
                        }
                    }
                    else
                    {
                        this.SetDataError("MaxBadEntries", string.Format(Translator.Translate.Translate("MaxBadEntriesErrInfo").ToString()), "txtMaxBadEntries");
                    }
                }
            }
        }

        /// <summary>
        /// Validates the selected zone channel group.
        /// </summary>
        private void ValidateSelectedZoneChannelGroup()
        {
            if (this.CurrentPersonalityModel != null)
            { 
                this.RemoveError("SelectedZoneChannelGroup");
                // The zone channel/group is only required while Zone/Group is the active choice
                // and a zone is chosen.
                if (this.ZoneGrp && this.SelectedZone != null)
                {
                    if (this.SelectedZoneChannelGroup != null)
                    {
                        SystemModel knobSystem = null;
                        foreach (ZoneKnobModel knob in this.SelectedZone.KnobList)
                        {
                            // The selection must match a knob channel on RefID, Order and Name
                            // together, so a channel that was renamed or reordered no longer
                            // counts.
                            if (knob.SelectedChannel != null && knob.SelectedChannel.RefID == this.SelectedZoneChannelGroup.RefID &&
                                this.SelectedZoneChannelGroup.Order == knob.SelectedChannel.Order && this.SelectedZoneChannelGroup.Name == knob.SelectedChannel.Name)
                            {
                                knobSystem = knob.SelectedSystem;
                                break;
                            }
                        }

                        // The selection is dropped if no knob holds it or the knob's system has no
                        // channel/group set.
                        if (knobSystem == null || (knobSystem != null && knobSystem.SystemsSet == null))
                        {
                            // Clearing goes through the setter, which validates again and raises
                            // the same required error.
                            this.SelectedZoneChannelGroup = null;
                            this.SetDataError("SelectedZoneChannelGroup", string.Format(Translator.Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), "cmboChanHeader");
                        }
                    }
                    else
                    {
                        this.SetDataError("SelectedZoneChannelGroup", string.Format(Translator.Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()), "cmboChanHeader");
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether [is powerup warning needed].
        /// </summary>
        public void IsPowerupWarningNeeded()
        {            
            // The flag is reset up front so it can only be true when the checks below set it.
            this._showModZoneSysWarning = false;

            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            int abCounter = 0;
            ProgrammableSwitchesModel progSwitches = this.CurrentPersonalityModel.GetOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgSwitches);
            // Switches only conflict when power-up names a system or zone. A channel knob set to
            // select systems also rules out the conflict.
            if (progSwitches != null && (progSwitches.ChannelSwitches != null) && (!Default))
            {
                if (this.Default == false && progSwitches.ChannelKnobFunction != CommonFunctionalities.CHANKNOB_SYS_STR)
                {
                    foreach (ChildDataElementModel chn in progSwitches.ChannelSwitches)
                    {
                        // Counts channel switches whose opcode is ZONE or SYSTEM. Each one adds 1,
                        // so duplicate opcodes are counted again.
                        if (((ChannelProgrammableSwitchModel)chn).Opcode == "ZONE" ||
                              ((ChannelProgrammableSwitchModel)chn).Opcode == "SYSTEM")
                        {
                            abCounter++;
                        }
                    }
                }
            }

            // The conflict error message below contains "ABCD", so this removes an earlier
            // conflict error before it is decided again. It also removes any other error on that
            // property.
            this.ClearSpecificErrorsByText("ABCD");
            // The conflict only applies to radios whose selected type is an XL portable, and only
            // when the AB switch is not ignored.
            if ((abCounter > 0) && (!this.IgnoreABSwitch) && (CommonFunctionalities.IsXLPortable(Convert.ToString(this.CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType))))
            {                
                // From 1 to 3 zone or system switches only raise the warning flag. With 4 or more,
                // every switch position changes zone or system, so the active choice is flagged as
                // an error.
                if (abCounter < 4)
                {
                    this._showModZoneSysWarning = true;
                }
                else
                {
                    string errorMsg = "When the ABCD switch is configured to ONLY activate systems/zones and is not Ignored, Power up options cannot specify a zone or system.";

                    // The error goes on whichever of System/Group and Zone/Group is the active
                    // choice. Nothing is set while Default is the active choice.
                    if (this.SysGrp)
                    {
                        this.SetDataError("SelectedSystem", errorMsg, "cmboSystemHeader");
                    }
                    else if (this.ZoneGrp)
                    {
                        this.SetDataError("SelectedZone", errorMsg, "cmboZoneHeader");
                    }
                }
            }
        }

        /// <summary>
        /// Clears the specific errors by text.
        /// </summary>
        /// <param name="errText">The error text.</param>
        private void ClearSpecificErrorsByText(string errText)
        {
            // Callers must make sure CurrentPersonalityModel is not null; this method reads it
            // without a check.
            if (this.CurrentPersonalityModel.ListOfError.ContainsKey(this))
            {
                List<ErrorPanelFields> errMessages = new List<ErrorPanelFields>();
                if (this.CurrentPersonalityModel.ListOfError.TryGetValue(this, out errMessages))
                {
                    // Walks backwards because RemoveError can shrink this list while the loop
                    // runs, and going from the end keeps the remaining indexes valid.
                    for (int index = errMessages.Count - 1; index >= 0; index--)
                    {
                        if (errMessages[index].Detail.Contains(errText))
                        {
                            this.RemoveError(errMessages[index].PropertyName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Actions the on radio change.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            // The conflict depends on the radio type, so it is worked out again after the base
            // handling.
            this.IsPowerupWarningNeeded();
        }

        /// <summary>
        /// Runs the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            // Parents are checked before their children, because a system or zone check can clear
            // the channel/group under it.
            this.ValidateSelectedSystem();
            this.ValidateSelectedChannelGroup();
            this.ValidateSelectedZone();
            this.ValidatePowerUpPin();
            this.ValidateMinPinLength();
            this.ValidateMaxBadEntries();
            this.ValidateSelectedZoneChannelGroup();
        }

        /// <summary>
        /// Sets the selected system to the ref object
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // If no system has this ref, including 0, the selection becomes null.
                List<DataElementModel> selectedObject = this.CurrentPersonalityModel.SystemsList.Where(a => a.RefID == this._SelectedSystemRef).ToList();
                this._selectedSystem = selectedObject.Count() > 0 ? selectedObject[0] as SystemModel : null;
                // Only attaches a hook to the resolved system; no old object is passed in.
                this.RegisterEvent(this._selectedSystem, null, this.ValidateSelectedSystem);
                this.ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// Assigns the Ref Id on selected system
        /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            // A ref of 0 stands for no selection.
            this._SelectedSystemRef = !(this._selectedSystem == null) ? this._selectedSystem.RefID : 0;
        }

        /// <summary>
        /// Sets the selected channel group to the ref object
        /// </summary>
        public void AssignSelectedChannelGroupOnRefID()
        {
            if (this.CurrentPersonalityModel != null && this._selectedSystem != null && this._selectedSystem.SystemsSet != null)
            {
                // Looked up in the selected system's own set, so the system must be resolved
                // first.
                List<ChildDataElementModel> selectedObject = this._selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == this._selectedChannelGroupRef).ToList();
                this._selectedChannelGroup = selectedObject.Count() > 0 ? selectedObject[0] : null;
                this.RegisterEvent(this._selectedChannelGroup, null, this.ValidateSelectedChannelGroup);
                this.ValidateSelectedChannelGroup();
            }
        }

        /// <summary>
        /// Assigns the Ref Id on selected channel group
        /// </summary>
        public void AssignRefIdOnSelectedChannelGroup()
        {
            this._selectedChannelGroupRef = !(this._selectedChannelGroup == null) ? this._selectedChannelGroup.RefID : 0;
        }

        /// <summary>
        /// Assigns the Ref Id on selected zone Group
        /// </summary>
        public void AssignRefIdOnSelectedZoneGroup()
        {
            this._SelectedZoneRef = !(this._selectedZone == null) ? this._selectedZone.RefID : 0;
        }

        /// <summary>
        /// Assigns the Ref Id on selected zone channel Group
        /// </summary>
        public void AssignRefIdOnSelectedZoneChanGroup()
        {
            this._SelectedZoneChannelGroupRef = !(this._selectedZoneChannelGroup == null) ? this._selectedZoneChannelGroup.RefID : 0;
        }

        /// <summary>
        /// Sets the selected zone to the ref object
        /// </summary>
        public void AssignSelectedZoneOnRefID()
        {
            if (this.CurrentPersonalityModel != null)
            {
                List<DataElementModel> selectedObject = this.CurrentPersonalityModel.ZonesList.Where(a => a.RefID == this._SelectedZoneRef).ToList();
                this._selectedZone = selectedObject.Count() > 0 ? selectedObject[0] as ZoneModel : null;
                this.RegisterEvent(this._selectedZone, null, this.ValidateSelectedZone);
                this.ValidateSelectedZone();
            }
        }

        /// <summary>
        /// Sets the selected zone channel to the ref object
        /// </summary>
        public void AssignSelectedZoneChannelOnRefID()
        {
            // Needs the zone resolved first. With no knobs, the object and ref are left as they
            // are.
            if (this.CurrentPersonalityModel != null && this._selectedZone != null && this._selectedZone.KnobList.Any())
            {
                List<ZoneKnobModel> selectedObjects = this._selectedZone.KnobList.Cast<ZoneKnobModel>().Where(a => a.SelectedChannel != null && a.SelectedChannel.RefID == this._SelectedZoneChannelGroupRef).ToList();
                // Takes the channel of the first knob with a matching ref. If two knobs hold the
                // same channel, the first one wins.
                this._selectedZoneChannelGroup = selectedObjects.Count() > 0 ? selectedObjects[0].SelectedChannel : null;
                this.RegisterEvent(this._selectedZoneChannelGroup, null, this.ValidateSelectedZoneChannelGroup);
                this.ValidateSelectedZoneChannelGroup();
            }
        }

        /// <summary>
        /// Assigns the reference on ID to fetch the reference objects and raise the property changed event.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            // Order matters: each channel/group lookup reads the system or zone resolved just
            // before it.
            this.AssignSelectedSystemOnRefID();
            this.AssignSelectedChannelGroupOnRefID();
            this.AssignSelectedZoneOnRefID();
            this.AssignSelectedZoneChannelOnRefID();
        }
        #endregion
    }
}
