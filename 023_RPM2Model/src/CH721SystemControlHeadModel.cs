/*
 * Holds the key assignments for one CH721 system control head: a knob setting of type
 * CH721KnobKeys and twenty-four keypad positions of type CH721SystemKeys, each exposed as a plain
 * get/set property over a private field. Every property carries a DefaultValue attribute and a
 * CompareProperty label and number, and SetDefaultValues writes the same defaults into the fields,
 * so the two lists must always be edited together. The constructor names the element and then
 * calls SetDefaultValues, so a new instance starts from the stock layout rather than from the
 * enums' zero values. Setters store any value as given, with no check or change notification.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// ControlUnitKeypadOptionsModel creates one of these in its SetDefaultValues, then sets its
    /// ParentModel and CurrentPersonalityModel and calls its AssignReferenceOnID.
    /// </summary>
    public class CH721SystemControlHeadModel : ChildDataElementModel
    {
        public CH721SystemControlHeadModel()
        {
            // The same ElementName text is used by ControlUnitKeypadOptionsModel and
            // HHC731HandHeldHeadModel, so it does not tell these element types apart.
            ElementName = "Control Unit Keypad Options";
            // Calls the override below, which runs the base defaults and then overwrites all
            // twenty-five fields; without this call each field would keep its enum's zero value,
            // not the value named in its DefaultValue attribute.
            SetDefaultValues();
        }

        /// <summary>
        /// This is the only setting typed CH721KnobKeys; all the others use CH721SystemKeys. It is
        /// declared first but takes compare number 16, between MON CLR at 15 and SYS UP at 17.
        /// </summary>
        private CH721KnobKeys _sysKnob;

        /// <summary>
        /// DefaultValue is metadata only and assigns nothing by itself; the matching assignment in
        /// SetDefaultValues is what actually gives the field this value.
        /// </summary>
        [DefaultValue(CH721KnobKeys.None)]
        [CompareProperty("CH721 System Keys - Key Knob", 16)]
        public CH721KnobKeys SysKnob
        {
            get
            {
                return _sysKnob;
            }
            set
            {
                _sysKnob = value;
            }
        }


        private CH721SystemKeys _key1;

        /// <summary>
        /// Key 1 starts as RDot and key 2 as RDotDot. The CompareProperty numbers in this class
        /// cover 1 to 25 with each used once, and keys 1 to 9 take numbers 1 to 9.
        /// </summary>
        [DefaultValue(CH721SystemKeys.RDot)]
        [CompareProperty("CH721 System Keys - Key 1", 1)]
        public CH721SystemKeys Key1
        {
            get
            {
                return _key1;
            }
            set
            {
                _key1 = value;
            }
        }


        private CH721SystemKeys _key2;

        [DefaultValue(CH721SystemKeys.RDotDot)]
        [CompareProperty("CH721 System Keys - Key 2", 2)]
        public CH721SystemKeys Key2
        {
            get
            {
                return _key2;
            }
            set
            {
                _key2 = value;
            }
        }


        private CH721SystemKeys _key3;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - Key 3", 3)]
        public CH721SystemKeys Key3
        {
            get
            {
                return _key3;
            }
            set
            {
                _key3 = value;
            }
        }


        private CH721SystemKeys _key4;

        [DefaultValue(CH721SystemKeys.SQ)]
        [CompareProperty("CH721 System Keys - Key 4", 4)]
        public CH721SystemKeys Key4
        {
            get
            {
                return _key4;
            }
            set
            {
                _key4 = value;
            }
        }


        private CH721SystemKeys _key5;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - Key 5", 5)]
        public CH721SystemKeys Key5
        {
            get
            {
                return _key5;
            }
            set
            {
                _key5 = value;
            }
        }


        private CH721SystemKeys _key6;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - Key 6", 6)]
        public CH721SystemKeys Key6
        {
            get
            {
                return _key6;
            }
            set
            {
                _key6 = value;
            }
        }


        private CH721SystemKeys _key7;

        [DefaultValue(CH721SystemKeys.GROUPUP)]
        [CompareProperty("CH721 System Keys - Key 7", 7)]
        public CH721SystemKeys Key7
        {
            get
            {
                return _key7;
            }
            set
            {
                _key7 = value;
            }
        }


        private CH721SystemKeys _key8;

        [DefaultValue(CH721SystemKeys.GROUPDOWN)]
        [CompareProperty("CH721 System Keys - Key 8", 8)]
        public CH721SystemKeys Key8
        {
            get
            {
                return _key8;
            }
            set
            {
                _key8 = value;
            }
        }


        private CH721SystemKeys _key9;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - Key 9", 9)]
        public CH721SystemKeys Key9
        {
            get
            {
                return _key9;
            }
            set
            {
                _key9 = value;
            }
        }


        /// <summary>
        /// Key 0 is declared after key 9 but takes compare number 11, while KeyStar takes 10 and
        /// KeyHash 12, so by number the sequence is *, 0, # rather than the declaration order 0, *,
        /// #.
        /// </summary>
        private CH721SystemKeys _key0;

        /// <summary>
        /// Defaults to RMinus, a value that none of keys 1 to 9 uses by default.
        /// </summary>
        [DefaultValue(CH721SystemKeys.RMinus)]
        [CompareProperty("CH721 System Keys - Key 0", 11)]
        public CH721SystemKeys Key0
        {
            get
            {
                return _key0;
            }
            set
            {
                _key0 = value;
            }
        }


        private CH721SystemKeys _keyStar;

        [DefaultValue(CH721SystemKeys.STAR)]
        [CompareProperty("CH721 System Keys - Key *", 10)]
        public CH721SystemKeys KeyStar
        {
            get
            {
                return _keyStar;
            }
            set
            {
                _keyStar = value;
            }
        }


        private CH721SystemKeys _keyHash;

        [DefaultValue(CH721SystemKeys.HASH)]
        [CompareProperty("CH721 System Keys - Key #", 12)]
        public CH721SystemKeys KeyHash
        {
            get
            {
                return _keyHash;
            }
            set
            {
                _keyHash = value;
            }
        }


        private CH721SystemKeys _keyOpt;

        [DefaultValue(CH721SystemKeys.OPT1)]
        [CompareProperty("CH721 System Keys - Key OPT1", 13)]
        public CH721SystemKeys KeyOpt
        {
            get
            {
                return _keyOpt;
            }
            set
            {
                _keyOpt = value;
            }
        }


        private CH721SystemKeys _keyMenu;

        [DefaultValue(CH721SystemKeys.MENU)]
        [CompareProperty("CH721 System Keys - Key MENU", 14)]
        public CH721SystemKeys KeyMenu
        {
            get
            {
                return _keyMenu;
            }
            set
            {
                _keyMenu = value;
            }
        }


        /// <summary>
        /// Named KeyCLR and labelled MON CLR, but it defaults to MON; changing that default means
        /// editing both this attribute and the assignment in SetDefaultValues.
        /// </summary>
        private CH721SystemKeys _keyCLR;

        [DefaultValue(CH721SystemKeys.MON)]
        [CompareProperty("CH721 System Keys - Key MON CLR", 15)]
        public CH721SystemKeys KeyCLR
        {
            get
            {
                return _keyCLR;
            }
            set
            {
                _keyCLR = value;
            }
        }


        private CH721SystemKeys _keySysUp;

        [DefaultValue(CH721SystemKeys.SysUp)]
        [CompareProperty("CH721 System Keys - Key SYS UP", 17)]
        public CH721SystemKeys KeySysUp
        {
            get
            {
                return _keySysUp;
            }
            set
            {
                _keySysUp = value;
            }
        }


        private CH721SystemKeys _keySysDown;

        [DefaultValue(CH721SystemKeys.SysDn)]
        [CompareProperty("CH721 System Keys - Key SYS DWN", 18)]
        public CH721SystemKeys KeySysDown
        {
            get
            {
                return _keySysDown;
            }
            set
            {
                _keySysDown = value;
            }
        }


        /// <summary>
        /// Keys A, B and C all default to NoKey and take compare numbers 19 to 21, directly after
        /// SYS UP and SYS DWN at 17 and 18.
        /// </summary>
        private CH721SystemKeys _keyA;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - A", 19)]
        public CH721SystemKeys KeyA
        {
            get
            {
                return _keyA;
            }
            set
            {
                _keyA = value;
            }
        }


        private CH721SystemKeys _keyB;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - B", 20)]
        public CH721SystemKeys KeyB
        {
            get
            {
                return _keyB;
            }
            set
            {
                _keyB = value;
            }
        }


        private CH721SystemKeys _keyC;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("CH721 System Keys - C", 21)]
        public CH721SystemKeys KeyC
        {
            get
            {
                return _keyC;
            }
            set
            {
                _keyC = value;
            }
        }


        /// <summary>
        /// SCAN, SCAN_ADD and SCAN_DEL default to the enum members of the same names and take
        /// compare numbers 22 to 24.
        /// </summary>
        private CH721SystemKeys _keyScan;

        [DefaultValue(CH721SystemKeys.SCAN)]
        [CompareProperty("CH721 System Keys - SCAN", 22)]
        public CH721SystemKeys KeyScan
        {
            get
            {
                return _keyScan;
            }
            set
            {
                _keyScan = value;
            }
        }


        private CH721SystemKeys _keyScanAdd;

        [DefaultValue(CH721SystemKeys.SCAN_ADD)]
        [CompareProperty("CH721 System Keys - SCAN ADD", 23)]
        public CH721SystemKeys KeyScanAdd
        {
            get
            {
                return _keyScanAdd;
            }
            set
            {
                _keyScanAdd = value;
            }
        }


        private CH721SystemKeys _keyScanDel;

        [DefaultValue(CH721SystemKeys.SCAN_DEL)]
        [CompareProperty("CH721 System Keys - SCAN DEL", 24)]
        public CH721SystemKeys KeyScanDel
        {
            get
            {
                return _keyScanDel;
            }
            set
            {
                _keyScanDel = value;
            }
        }


        private CH721SystemKeys _keyEmergency;

        /// <summary>
        /// EMER defaults to the EMER member and has the highest compare number in the class, 25.
        /// </summary>
        [DefaultValue(CH721SystemKeys.EMER)]
        [CompareProperty("CH721 System Keys - EMER", 25)]
        public CH721SystemKeys KeyEmergency
        {
            get
            {
                return _keyEmergency;
            }
            set
            {
                _keyEmergency = value;
            }
        }

        /// <summary>
        /// Writes the private fields directly, so the property setters are bypassed. Calling it on
        /// an instance already in use discards every edited assignment and restores the layout
        /// given in the DefaultValue attributes.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults run first. The assignments that follow then set every field of this
            // class, so none keeps an earlier value.
            base.SetDefaultValues();
            _sysKnob = CH721KnobKeys.None;
            _key0 = CH721SystemKeys.RMinus;
            _key1 = CH721SystemKeys.RDot;
            _key2 = CH721SystemKeys.RDotDot;
            _key3 = CH721SystemKeys.NoKey;
            _key4 = CH721SystemKeys.SQ;
            _key5 = CH721SystemKeys.NoKey;
            _key6 = CH721SystemKeys.NoKey;
            _key7 = CH721SystemKeys.GROUPUP;
            _key8 = CH721SystemKeys.GROUPDOWN;
            _key9 = CH721SystemKeys.NoKey;
            _keyStar = CH721SystemKeys.STAR;
            _keyHash = CH721SystemKeys.HASH;
            _keyOpt = CH721SystemKeys.OPT1;
            _keyMenu = CH721SystemKeys.MENU;
            _keyCLR = CH721SystemKeys.MON;
            _keySysUp = CH721SystemKeys.SysUp;
            _keySysDown = CH721SystemKeys.SysDn;
            _keyA = CH721SystemKeys.NoKey;
            _keyB = CH721SystemKeys.NoKey;
            _keyC = CH721SystemKeys.NoKey;
            _keyScan = CH721SystemKeys.SCAN;
            _keyScanAdd = CH721SystemKeys.SCAN_ADD;
            _keyScanDel = CH721SystemKeys.SCAN_DEL;
            _keyEmergency = CH721SystemKeys.EMER;
        }
    }
}
