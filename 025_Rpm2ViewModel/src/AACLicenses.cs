/*
 * Holds one license's display fields as a grid row, mostly as ready-made text such as "Yes", "N/A"
 * or a date, plus one flag for the expiry warning icon. Every setter stores the value and then
 * raises a change notification through the base class, so a bound view refreshes each time a field
 * is assigned, even when the value is the same. AACLicensesViewModel.AddNewLicenseToGrid fills a
 * new instance on every rebuild of the license list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using static RPM2_Utilities.Translator;
using System.Reflection;
using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The MEF export registers the class under its own type.
    /// </summary>
    [DefaultMember("Item"), Export(typeof(AACLicenses))]
    public class AACLicenses : ErrorModelBase
    {
        /// <summary>
        /// All backing fields are text except _warningImage; none is checked or normalised on
        /// assignment.
        /// </summary>
        private string _name;
        private string _id;
        private string _type;
        private string _authenticated;
        private string _expirationDate;
        private bool _warningImage;
        private string _write;
        private string _load;
        private string _imageToolTip;
        private string _incorrectPasswordAttempts;
        private string _securityKeys;

        public AACLicenses()
        {
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                // Notifying after the store means a binding that reads on notification sees the
                // new value.
                base.NotifyOfPropertyChange("Name");
            }
        }

        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                base.NotifyOfPropertyChange("Id");
            }
        }

        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
                base.NotifyOfPropertyChange("Type");
            }
        }

        /// <summary>
        /// Left out of YAML output; the value is rebuilt from live license state on each refresh
        /// rather than stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string Authenticated
        {
            get
            {
                return this._authenticated;
            }
            set
            {
                this._authenticated = value;
                base.NotifyOfPropertyChange("Authenticated");
            }
        }

        public string ExpirationDate
        {
            get
            {
                return this._expirationDate;
            }
            set
            {
                this._expirationDate = value;
                base.NotifyOfPropertyChange("ExpirationDate");
            }
        }

        /// <summary>
        /// True when the expiry date shown is less than 14 days ahead, as computed in
        /// AddNewLicenseToGrid.
        /// </summary>
        public bool WarningImage
        {
            get
            {
                return this._warningImage;
            }
            set
            {
                this._warningImage = value;
                base.NotifyOfPropertyChange("WarningImage");
            }
        }

        /// <summary>
        /// This property is used to hold the data bining text of write checkaBox
        /// </summary>
        public string Write
        {
            // Receives "Unrestricted", "N/A" or a write limit as text from AddNewLicenseToGrid.
            get
            {
                return this._write;
            }
            set
            {
                this._write = value;
                base.NotifyOfPropertyChange("Write");
            }
        }

        /// <summary>
        /// This property is used to hold the data bining text of Load checkaBox
        /// </summary>
        public string Load
        {
            get
            {
                return this._load;
            }
            set
            {
                this._load = value;
                base.NotifyOfPropertyChange("Load");
            }
        }

        /// <summary>
        /// Holds "Soon to expire" when WarningImage is true, otherwise null.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                return this._imageToolTip;
            }
            set
            {
                this._imageToolTip = value;
                base.NotifyOfPropertyChange("ImageToolTip");
            }
        }

        /// <summary>
        /// Holds the license's wrong-password count converted to text with Convert.ToString.
        /// </summary>
        public string IncorrectPasswordAttempts
        {
            get { return this._incorrectPasswordAttempts; }
            set
            {
                this._incorrectPasswordAttempts = value;
                NotifyOfPropertyChange("IncorrectPasswordAttempts");
            }
        }

        /// <summary>
        /// Holds one of "None", "Locked Out", "Dongle Not Authenticated", "Authenticated" or
        /// "Authenticate"; SecurityKeysPasswordShow can overwrite it with "Locked Out".
        /// </summary>
        public string SecurityKeys
        {
            get { return _securityKeys; }
            set
            {
                _securityKeys = value;
                NotifyOfPropertyChange("SecurityKeys");
            }
        }

    }
}
