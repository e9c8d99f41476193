/*
 * Stores the key and knob assignments of a CH721 control head as plain enum values, one field per
 * key. The constructor calls SetDefaultValues, which first runs the base defaults and then gives
 * each key the same value named in its DefaultValue attribute. No setter validates, raises an
 * error or notifies; values are stored exactly as given.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Windows;
using System.Windows.Input;
using RPM2_Utilities;
using System.ComponentModel;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    /// <summary>
    /// The label and number in each CompareProperty attribute name and order the property for
    /// comparison. The numbers do not follow declaration order: for example, the knob is 3 while
    /// OPT is 1 and MENU is 2.
    /// </summary>
    public class CH721ScanControlHeadModel : ChildDataElementModel
    {
        #region Private Fields
        /// <summary>
        /// Only the knob uses CH721KnobKeys; every other key field holds a CH721SystemKeys value.
        /// </summary>
        private CH721KnobKeys _scanKnob;
        private CH721SystemKeys _keyOpt;
        private CH721SystemKeys _keyMenu;
        private CH721SystemKeys _keyCLR;
        private CH721SystemKeys _keySysUp;
        private CH721SystemKeys _keySysDown;
        private CH721SystemKeys _keyA;
        private CH721SystemKeys _keyB;
        private CH721SystemKeys _keyC;
        private CH721SystemKeys _keyScan;
        private CH721SystemKeys _keyScanAdd;
        private CH721SystemKeys _keyScanDel;
        private CH721SystemKeys _keyEmergency;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets the element label and applies the defaults, so a new instance already holds the
        /// full key layout described by the DefaultValue attributes.
        /// </summary>
        public CH721ScanControlHeadModel()
        {
            ElementName = "Control Unit Keypad Options";
            SetDefaultValues();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Each DefaultValue attribute mirrors the assignment in SetDefaultValues; changing one
        /// without the other makes the two disagree.
        /// </summary>
        [DefaultValue(CH721KnobKeys.ScanFast)]
        [CompareProperty("CH721 Scan Keys - Knob", 3)]
        public CH721KnobKeys ScanKnob
        {
            get { return _scanKnob; }
            set { _scanKnob = value; }
        }

        [DefaultValue(CH721SystemKeys.Opt)]
        [CompareProperty("CH721 Scan Keys - Key OPT1", 1)]
        public CH721SystemKeys KeyOpt
        {
            get { return _keyOpt; }
            set { _keyOpt = value; }
        }

        [DefaultValue(CH721SystemKeys.Menu)]
        [CompareProperty("CH721 Scan Keys - Key MENU", 2)]
        public CH721SystemKeys KeyMenu
        {
            get { return _keyMenu; }
            set { _keyMenu = value; }
        }

        [DefaultValue(CH721SystemKeys.MonClr)]
        [CompareProperty("CH721 Scan Keys - Key MON CLR", 4)]
        public CH721SystemKeys KeyCLR
        {
            get { return _keyCLR; }
            set { _keyCLR = value; }
        }

        [DefaultValue(CH721SystemKeys.SysUp)]
        [CompareProperty("CH721 Scan Keys - Key SYS UP", 5)]
        public CH721SystemKeys KeySysUp
        {
            get { return _keySysUp; }
            set { _keySysUp = value; }
        }

        [DefaultValue(CH721SystemKeys.SysDwn)]
        [CompareProperty("CH721 Scan Keys - Key SYS DWN", 6)]
        public CH721SystemKeys KeySysDown
        {
            get { return _keySysDown; }
            set { _keySysDown = value; }
        }

        [DefaultValue(CH721SystemKeys.Unused)]
        [CompareProperty("CH721 Scan Keys - A", 7)]
        public CH721SystemKeys KeyA
        {
            get { return _keyA; }
            set { _keyA = value; }
        }

        [DefaultValue(CH721SystemKeys.Unused)]
        [CompareProperty("CH721 Scan Keys - B", 8)]
        public CH721SystemKeys KeyB
        {
            get { return _keyB; }
            set { _keyB = value; }
        }

        [DefaultValue(CH721SystemKeys.Unused)]
        [CompareProperty("CH721 Scan Keys - C", 9)]
        public CH721SystemKeys KeyC
        {
            get { return _keyC; }
            set { _keyC = value; }
        }

        [DefaultValue(CH721SystemKeys.Scan)]
        [CompareProperty("CH721 Scan Keys - SCAN", 10)]
        public CH721SystemKeys KeyScan
        {
            get { return _keyScan; }
            set { _keyScan = value; }
        }

        [DefaultValue(CH721SystemKeys.ScanAdd)]
        [CompareProperty("CH721 Scan Keys - SCAN ADD", 11)]
        public CH721SystemKeys KeyScanAdd
        {
            get { return _keyScanAdd; }
            set { _keyScanAdd = value; }
        }

        [DefaultValue(CH721SystemKeys.ScanDel)]
        [CompareProperty("CH721 Scan Keys - SCAN DEL", 12)]
        public CH721SystemKeys KeyScanDel
        {
            get { return _keyScanDel; }
            set { _keyScanDel = value; }
        }

        [DefaultValue(CH721SystemKeys.Emergency)]
        [CompareProperty("CH721 Scan Keys - EMER", 13)]
        public CH721SystemKeys KeyEmergency
        {
            get { return _keyEmergency; }
            set { _keyEmergency = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Restores the default layout; calling it on an existing instance overwrites every key
        /// assignment.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults run first, so anything the base sets happens before the key
            // assignments below.
            base.SetDefaultValues();

            _scanKnob = CH721KnobKeys.ScanFast;
            _keyOpt = CH721SystemKeys.Opt;
            _keyMenu = CH721SystemKeys.Menu;
            _keyCLR = CH721SystemKeys.MonClr;
            _keySysUp = CH721SystemKeys.SysUp;
            _keySysDown = CH721SystemKeys.SysDwn;
            // Keys A, B and C start as Unused, the only keys without a dedicated function by
            // default.
            _keyA = CH721SystemKeys.Unused;
            _keyB = CH721SystemKeys.Unused;
            _keyC = CH721SystemKeys.Unused;
            _keyScan = CH721SystemKeys.Scan;
            _keyScanAdd = CH721SystemKeys.ScanAdd;
            _keyScanDel = CH721SystemKeys.ScanDel;
            _keyEmergency = CH721SystemKeys.Emergency;
        }
        #endregion
    }
}
