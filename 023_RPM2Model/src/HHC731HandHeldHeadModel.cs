/*
 * Holds the key assignments for the HHC731 hand-held head: twenty-one keypad positions, all typed
 * with the CH721SystemKeys enum, each a plain get/set property over a private field. Every
 * property has a DefaultValue attribute and a CompareProperty label and number, and
 * SetDefaultValues writes matching defaults into the fields, so both must be edited together. The
 * constructor calls SetDefaultValues so new instances start from this layout. Unlike the CH721
 * system head, there is no knob setting and no A, B or C keys, and several defaults differ.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class HHC731HandHeldHeadModel : ChildDataElementModel
    {
        public HHC731HandHeldHeadModel()
        {
            ElementName = "Control Unit Keypad Options";
            // Runs the override below; without it every field would stay at the enum's zero value,
            // since DefaultValue attributes assign nothing.
            SetDefaultValues();
        }

        private CH721SystemKeys _key1;

        /// <summary>
        /// Compare numbers here do not start at key 1. Key 1 takes 8, keys 2 to 9 take 9 to 16, and
        /// the lowest numbers 1 to 4 go to the SYS UP, EMER, SYS DWN and MON CLR entries declared
        /// near the end.
        /// </summary>
        [DefaultValue(CH721SystemKeys.RDot)]
        [CompareProperty("HHC731 System Keys - Key 1", 8)]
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
        [CompareProperty("HHC731 System Keys - Key 2", 9)]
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

        /// <summary>
        /// Key 3 defaults to SCAN, where the CH721 system head leaves key 3 as NoKey. Keys 6 and 9
        /// likewise carry SCAN_ADD and SCAN_DEL here instead of NoKey.
        /// </summary>
        [DefaultValue(CH721SystemKeys.SCAN)]
        [CompareProperty("HHC731 System Keys - Key 3", 10)]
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
        [CompareProperty("HHC731 System Keys - Key 4", 11)]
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

        /// <summary>
        /// Key 5 is the only numbered key with NoKey as its default on this head.
        /// </summary>
        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("HHC731 System Keys - Key 5", 12)]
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

        [DefaultValue(CH721SystemKeys.SCAN_ADD)]
        [CompareProperty("HHC731 System Keys - Key 6", 13)]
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
        [CompareProperty("HHC731 System Keys - Key 7", 14)]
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
        [CompareProperty("HHC731 System Keys - Key 8", 15)]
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

        [DefaultValue(CH721SystemKeys.SCAN_DEL)]
        [CompareProperty("HHC731 System Keys - Key 9", 16)]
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


        private CH721SystemKeys _key0;

        /// <summary>
        /// Key 0 defaults to RPlus, where the CH721 system head uses RMinus.
        /// </summary>
        [DefaultValue(CH721SystemKeys.RPlus)]
        [CompareProperty("HHC731 System Keys - Key 0", 18)]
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
        [CompareProperty("HHC731 System Keys - Key *", 17)]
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


        /// <summary>
        /// Named KeyPound here but labelled Key # and defaulting to HASH, the same role KeyHash has
        /// on the CH721 system head.
        /// </summary>
        private CH721SystemKeys _keyPound;

        [DefaultValue(CH721SystemKeys.HASH)]
        [CompareProperty("HHC731 System Keys - Key #", 19)]
        public CH721SystemKeys KeyPound
        {
            get
            {
                return _keyPound;
            }
            set
            {
                _keyPound = value;
            }
        }


        private CH721SystemKeys _keyOpt;

        /// <summary>
        /// OPT1 and the separate KeyScan entry both default to NoKey; on this head the SCAN value
        /// sits on key 3 instead.
        /// </summary>
        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("HHC731 System Keys - Key OPT1", 7)]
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
        [CompareProperty("HHC731 System Keys - Key MENU", 6)]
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


        private CH721SystemKeys _keyCLR;

        [DefaultValue(CH721SystemKeys.MON)]
        [CompareProperty("HHC731 System Keys - Key MON CLR", 4)]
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


        private CH721SystemKeys _keyScan;

        [DefaultValue(CH721SystemKeys.NoKey)]
        [CompareProperty("HHC731 System Keys - Key SCAN", 15)]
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


        /// <summary>
        /// Go by the label and default rather than the property name: this entry is labelled GRP UP
        /// and defaults to GrpUp, a different enum member from the GROUPUP used by key 7.
        /// KeyRMinus, KeyRDot and KeyRDotDot below follow the same pattern, holding GRP DWN, SYS UP
        /// and SYS DWN with GrpDn, SysUp and SysDn.
        /// </summary>
        private CH721SystemKeys _keyRPlus;

        [DefaultValue(CH721SystemKeys.GrpUp)]
        [CompareProperty("HHC731 System Keys - Key GRP UP", 5)]
        public CH721SystemKeys KeyRPlus
        {
            get
            {
                return _keyRPlus;
            }
            set
            {
                _keyRPlus = value;
            }
        }


        private CH721SystemKeys _keyRMinus;

        [DefaultValue(CH721SystemKeys.GrpDn)]
        [CompareProperty("HHC731 System Keys - Key GRP DWN", 8)]
        public CH721SystemKeys KeyRMinus
        {
            get
            {
                return _keyRMinus;
            }
            set
            {
                _keyRMinus = value;
            }
        }


        private CH721SystemKeys _keyRDot;

        [DefaultValue(CH721SystemKeys.SysUp)]
        [CompareProperty("HHC731 System Keys - Key SYS UP", 1)]
        public CH721SystemKeys KeyRDot
        {
            get
            {
                return _keyRDot;
            }
            set
            {
                _keyRDot = value;
            }
        }


        private CH721SystemKeys _keyEmergency;

        [DefaultValue(CH721SystemKeys.EMER)]
        [CompareProperty("HHC731 System Keys - EMER", 2)]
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


        private CH721SystemKeys _keyRDotDot;

        [DefaultValue(CH721SystemKeys.SysDn)]
        [CompareProperty("HHC731 System Keys - Key SYS DWN", 3)]
        public CH721SystemKeys KeyRDotDot
        {
            get
            {
                return _keyRDotDot;
            }
            set
            {
                _keyRDotDot = value;
            }
        }

        /// <summary>
        /// Writes all twenty-one private fields directly, bypassing the setters, so any edited
        /// assignments are discarded. Base defaults run first, and this list must stay in step with
        /// the DefaultValue attributes above.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _key0 = CH721SystemKeys.RPlus;
            _key1 = CH721SystemKeys.RDot;
            _key2 = CH721SystemKeys.RDotDot;
            _key3 = CH721SystemKeys.SCAN;
            _key4 = CH721SystemKeys.SQ;
            _key5 = CH721SystemKeys.NoKey;
            _key6 = CH721SystemKeys.SCAN_ADD;
            _key7 = CH721SystemKeys.GROUPUP;
            _key8 = CH721SystemKeys.GROUPDOWN;
            _key9 = CH721SystemKeys.SCAN_DEL;
            _keyStar = CH721SystemKeys.STAR;
            _keyPound = CH721SystemKeys.HASH;
            _keyOpt = CH721SystemKeys.NoKey;
            _keyMenu = CH721SystemKeys.MENU;
            _keyCLR = CH721SystemKeys.MON;
            _keyScan = CH721SystemKeys.NoKey;
            _keyRPlus = CH721SystemKeys.GrpUp;
            _keyRMinus = CH721SystemKeys.GrpDn;
            _keyRDot = CH721SystemKeys.SysUp;
            _keyEmergency = CH721SystemKeys.EMER;
            _keyRDotDot = CH721SystemKeys.SysDn;
        }
    }
}
