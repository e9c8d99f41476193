/*
 * Holds the GPS settings of a personality as a flag for GPS, a flag for NMEA over USB, and eight
 * text values. The constructor fills every field with the defaults that the DefaultValue
 * attributes also declare. The setters store values without checking them. RunBusinessRule and
 * ActionOnRadioChange add nothing beyond their base calls, so this model raises no errors of its
 * own.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class GPSSettingsModel: OptionsBase
    {
        private bool _isGPSEnabled;
        private string _linearUnits;
        private string _angularUnits;
        private string _positionFormat;
        private string _datum;
        private string _gPSType;
        private string _elevationBase;
        private string _northing;
        private string _gridDigits;
        private bool _isNMEAOverUSBEnabled;
        /// <summary>
        /// ElementName is set before the defaults are applied.
        /// </summary>
        public GPSSettingsModel()
        {
            ElementName = "GPS Settings Options";
            SetDefaultValues();
        }
        /// <summary>
        /// Each value here equals the DefaultValue attribute on its property, for example "WGS 84"
        /// for Datum and "10" for GridDigits. Changing one of them needs the matching attribute
        /// changed as well.
        /// </summary>
        public override void SetDefaultValues()
        {
            _isGPSEnabled = true;
            _isNMEAOverUSBEnabled = false;
            _linearUnits = "STATUTE";
            _angularUnits = "CARDINAL";
            _positionFormat = "LAT LONG DMS";
            _datum = "WGS 84";
            _gPSType = "INTERNAL GPS";
            _elevationBase = "SEA LEVEL";
            _northing = "TRUE";
            _gridDigits = "10";
        }
         
        [CompareProperty("GPS", 1)]
        [DefaultValue(true)]
        public bool IsGPSEnabled
        {
            get
            {
                return _isGPSEnabled;
            }
            set
            {
                _isGPSEnabled = value;
            }
        }
        [CompareProperty("Linear Units", 2)]
        [DefaultValue("STATUTE")]
        public string LinearUnits
        {
            get
            {
                return _linearUnits;
            }
            set
            {
                _linearUnits = value;
            }
        }

        /// <summary>
        /// The compare label is the text followed by a tab character.
        /// </summary>
        [CompareProperty("Angular Units\t", 3)]
        [DefaultValue("CARDINAL")]
        public string AngularUnits
        {
            get
            {
                return _angularUnits;
            }
            set
            {
                _angularUnits = value;
            }
        }

        [CompareProperty("Position Format", 4)]
        [DefaultValue("LAT LONG DMS")]
        public string PositionFormat
        {
            get
            {
                return _positionFormat;
            }
            set
            {
                _positionFormat = value;
            }
        }

        [CompareProperty("Datum", 5)]
        [DefaultValue("WGS 84")]
        public string Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                _datum = value;
            }
        }
        [CompareProperty("NMEA Over USB", 6)]
        [DefaultValue(false)]
        public bool IsNMEAOverUSBEnabled
        {
            get
            {
                return _isNMEAOverUSBEnabled;
            }
            set
            {
                _isNMEAOverUSBEnabled = value;
            }
        }
        /// <summary>
        /// This property and the three after it have no CompareProperty attribute, unlike the six
        /// above, which are numbered 1 to 6.
        /// </summary>
        [DefaultValue("INTERNAL GPS")]
        public string GPSType
        {
            get
            {
                return _gPSType;
            }
            set
            {
                _gPSType = value;
            }
        }
        [DefaultValue("SEA LEVEL")]
        public string ElevationBase
        {
            get
            {
                return _elevationBase;
            }
            set
            {
                _elevationBase = value;
            }
        }
        [DefaultValue("TRUE")]
        public string Northing
        {
            get
            {
                return _northing;
            }
            set
            {
                _northing = value;
            }
        }
        /// <summary>
        /// Kept as text even though the default is the number 10; any string is accepted.
        /// </summary>
        [DefaultValue("10")]
        public string GridDigits
        {
            get
            {
                return _gridDigits;
            }
            set
            {
                _gridDigits = value;
            }
        }
   
        /// <summary>
        /// Adds no GPS-specific rules; only the base rules run.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();


        }
        /// <summary>
        /// Nothing in these settings depends on the radio type here, so only the base handling
        /// runs.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();

        }
    }
}
