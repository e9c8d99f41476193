/*
 * Holds the diagnostic and serial-port settings as plain flags and strings, with no validation.
 * Choices that come in pairs are stored as two separate booleans: System and Radio for the
 * diagnostic mode, Baudrate19200 and Baudrate9600, Eight and Seven bits per character, and One and
 * Two stop bits. Each setter writes only its own field, so setting one flag leaves its partner
 * unchanged. SetDefaultValues writes both sides of every pair, and the constructor sets
 * ElementName before calling it.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.ComponentModel;

namespace RPM2_Model
{
    public class DiagnosticOptionsModel : OptionsBase
    {
        #region Variable Declaration

        /// <summary>
        /// Apart from the two strings, every setting is a separate bool field with no link to any
        /// other field.
        /// </summary>
        private bool _ipEcho;
        private bool _system;
        private bool _radio;
        private string _sysdiagnosticFunction;
        private bool _baudrate9600;
        private bool _baudrate19200;
        private bool _eight;
        private bool _seven;
        private bool _one;
        private bool _two;
        private string _parity;
        #endregion Variable Declaration

        #region Properties

        [CompareProperty(AppConstants.DiagnosticOptionsStrings.IPEcho, 1, false, "", "", false)]
        [DefaultValue(true)]
        public bool IPEcho
        {
            get { return _ipEcho; }
            set
            {
                _ipEcho = value;
            }
        }

        /// <summary>
        /// This comparison label is a literal string rather than an AppConstants entry, as are the
        /// labels for the bits-per-character and stop-bit flags below.
        /// </summary>
        [CompareProperty("System Diagnostic Mode System", 2, false, "", "", false)]
        [DefaultValue(false)]
        public bool System
        {
            get { return _system; }
            set
            {
                _system = value;
            }
        }

        [CompareProperty("System Diagnostic Mode Radio", 3, false, "", "", false)]
        [DefaultValue(true)]
        public bool Radio
        {
            get { return _radio; }
            set
            {
                _radio = value;
            }
        }

        [CompareProperty(AppConstants.DiagnosticOptionsStrings.SystemDiagnosticFunction, 4, false, "", "", false)]
        [DefaultValue(AppConstants.DiagnosticOptionsStrings.TestUnit)]
        public string SysdiagnosticFunction
        {
            get { return _sysdiagnosticFunction; }
            set
            {
                _sysdiagnosticFunction = value;
            }
        }

        /// <summary>
        /// Baudrate19200 defaults to true and Baudrate9600 to false; neither property updates the
        /// other.
        /// </summary>
        [CompareProperty(AppConstants.DiagnosticOptionsStrings.Baudrate19200, 5, false, "", "", false)]
        [DefaultValue(true)]
        public bool Baudrate19200
        {
            get { return _baudrate19200; }
            set
            {
                _baudrate19200 = value;
            }
        }

        [CompareProperty(AppConstants.DiagnosticOptionsStrings.Baudrate9600, 6, false, "", "", false)]
        [DefaultValue(false)]
        public bool Baudrate9600
        {
            get { return _baudrate9600; }
            set
            {
                _baudrate9600 = value;
            }
        }

        /// <summary>
        /// Eight/Seven and One/Two follow the same pattern, with the first flag of each pair
        /// defaulting to true.
        /// </summary>
        [CompareProperty("Bits per Chararcter Eight", 7, false, "", "", false)]
        [DefaultValue(true)]
        public bool Eight
        {
            get { return _eight; }
            set
            {
                _eight = value;
            }
        }

        [CompareProperty("Bits per Chararcter Seven", 8, false, "", "", false)]
        [DefaultValue(false)]
        public bool Seven
        {
            get { return _seven; }
            set
            {
                _seven = value;
            }
        }

        [CompareProperty("Stop Bits One", 9, false, "", "", false)]
        [DefaultValue(true)]
        public bool One
        {
            get { return _one; }
            set
            {
                _one = value;
            }
        }

        [CompareProperty("Stop Bits Two", 10, false, "", "", false)]
        [DefaultValue(false)]
        public bool Two
        {
            get { return _two; }
            set
            {
                _two = value;
            }
        }

        [CompareProperty(AppConstants.DiagnosticOptionsStrings.Parity, 11, false, "", "", false)]
        [DefaultValue(AppConstants.ParityStrings.None)]
        public string Parity
        {
            get { return _parity; }
            set
            {
                _parity = value;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// ElementName is set first, then SetDefaultValues fills every field directly.
        /// </summary>
        public DiagnosticOptionsModel()
        {
            ElementName = AppConstants.CompareJsonClasses.DiagnosticOptions;
            SetDefaultValues();
        }

        /// <summary>
        /// Every flag, plus the two strings, is set to its default here, so System, Baudrate9600,
        /// Seven and Two are cleared to false.
        /// </summary>
        public override void SetDefaultValues()
        {
            _ipEcho = true;
            _sysdiagnosticFunction = AppConstants.DiagnosticOptionsStrings.TestUnit;
            _radio = true;
            _baudrate19200 = true;
            _parity = AppConstants.ParityStrings.None;
            _eight = true;
            _one = true;
            _system = false;
            _baudrate9600 = false;
            _seven = false;
            _two = false;
        }

        #endregion Constructor
    }
}
