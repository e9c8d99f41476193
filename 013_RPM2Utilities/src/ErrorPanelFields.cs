/*
 * Holds one error-panel entry as a Caliburn.Micro screen. It stores identifiers for the element in
 * error and its child, the field and detail text to show, and the radio types the error applies
 * to. It also keeps references to the object, control and grid column tied to the error. Most data
 * lives in public fields paired with properties. Only some setters raise change notifications and
 * writing a field directly never does, so a bound view can show stale values. Field and Detail
 * read through an ESK-secured flag that swaps in placeholder text, and RadioTypes is rebuilt from
 * the comma-separated RadioType string on read.
 */
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;



namespace RPM2_Utilities
{
    public class ErrorPanelFields : Screen
    {
        /// <summary>
        /// These public fields back the ErrChildObject, ErrObject, ControlName, GridColumnName and
        /// AdditionalErrorString properties. Writing a field directly bypasses the notification
        /// that AdditionalErrorString's setter raises.
        /// </summary>
        public object _errChildObject = null;
        public object _errObject = null;
        public string _controlName = null;
        public string _gridColumnName = null;
        public string _additionalErrorString = null;

        /// <summary>
        /// While true, Field and Detail return placeholder text instead of _field and _detail.
        /// Change it through ESKSecuredError so views are told to re-read both.
        /// </summary>
        public bool _eskSecuredError = false;

        public string FieldToMap;
        public string _element;

        public string _name;
        public string _field;
        public string _detail;

        /// <summary>
        /// The RadioTypes getter overwrites this on every read while RadioType holds a value other
        /// than "All".
        /// </summary>
        public List<string> _radioTypes;
        public string _radioType;
        public string _guid;
        public string _childGuid;
        public string _childElement;

        public bool _allFlag;
        public bool _errorForAllRadios = false;

        public ErrorHandlingForRadios _supportedRadioTypes { get; set; }

        public string _propertyName { get; set; }

        #region Error Panel Assignment
        public string Guid
        {
            get { return _guid; }
            set
            {
                _guid = value;
                NotifyOfPropertyChange(() => Guid);
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// This setter raises changes for Guid and Name, not for ChildGuid, so a binding on
        /// ChildGuid is not refreshed by it.
        /// </summary>
        public string ChildGuid
        {
            get { return _childGuid; }
            set
            {
                _childGuid = value;
                NotifyOfPropertyChange(() => Guid);
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Raises no change notification itself. Setting ChildElement is what announces a change to
        /// Element.
        /// </summary>
        public string Element
        {
            get { return _element; }
            set
            {
                _element = value;
            }
        }

        public string ChildElement
        {
            get { return _childElement; }
            set
            {
                _childElement = value;
                NotifyOfPropertyChange(() => Element);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// While ESK-secured, returns fixed placeholder text. The stored _field is kept and comes
        /// back once the flag is cleared.
        /// </summary>
        public string Field
        {
            get
            {
                if(_eskSecuredError)
                {
                    return "***ESK Secured***";
                }

                return _field;
            }

            set
            {
                _field = value;
                NotifyOfPropertyChange(() => Field);
            }
        }

        /// <summary>
        /// Masked the same way as Field, but with different placeholder text.
        /// </summary>
        public string Detail
        {
            get
            {
                if(_eskSecuredError)
                {
                    return "******ESK Secured*****";
                }

                return _detail;
            }

            set
            {
                _detail = value;
                NotifyOfPropertyChange(() => Detail);
            }
        }

        public ErrorHandlingForRadios SupportedRadioTypes
        {
            get
            {
                return _supportedRadioTypes;
            }

            set
            {
                _supportedRadioTypes = value;
            }
        }

        /// <summary>
        /// When RadioType is set and not "All", each read splits it on commas without trimming and
        /// replaces _radioTypes. For example, "XG25M,XL200" gives ["XG25M", "XL200"], while "XG25M,
        /// XL200" gives a second item of " XL200". An empty RadioType or "All" returns the stored
        /// list as it stands, which may be null if a constructor was given null.
        /// </summary>
        public List<string> RadioTypes
        {
            get
            {
                if(!string.IsNullOrEmpty(RadioType) && RadioType != "All")
                {
                    _radioTypes = RadioType.Split(',')
                        .ToList();
                }

                return _radioTypes;
            }

            set
            {
                _radioTypes = value;
                // Announces the name "RadioConnType", not "RadioTypes". A binding on RadioTypes
                // hears of this change only if something else raises it.
                NotifyOfPropertyChange("RadioConnType");
            }
        }

        public string RadioType
        {
            get
            {
                return this._radioType;
            }

            set
            {
                this._radioType = value;
                NotifyOfPropertyChange("RadioConnType");
            }
        }

        public bool AllFlag
        {
            get
            {
                return this._allFlag;
            }

            set
            {
                _allFlag = value;
            }
        }

        public bool ErrorForAllRadios
        {
            get
            {
                return _errorForAllRadios;
            }

            set
            {
                _errorForAllRadios = value;

            }
        }
        #endregion

        #region Expander Error Panel Behavior
        public object ErrChildObject
        {
            get
            {
                return _errChildObject;
            }

            set
            {
                _errChildObject = value;
            }
        }

        public object ErrObject
        {
            get
            {
                return _errObject;
            }

            set
            {
                _errObject = value;
            }
        }

        public string ControlName
        {
            get
            {
                return _controlName;
            }

            set
            {
                _controlName = value;
            }
        }

        public string GridColumnName
        {
            get
            {
                return _gridColumnName;
            }

            set
            {
                _gridColumnName = value;
            }
        }

        public string AdditionalErrorString
        {
            get
            {
                return _additionalErrorString;
            }

            set
            {
                _additionalErrorString = value;
                NotifyOfPropertyChange(() => AdditionalErrorString);
            }
        }

        /// <summary>
        /// Detail and Field are announced as well because their getters depend on this flag.
        /// </summary>
        public bool ESKSecuredError
        {
            get
            {
                return _eskSecuredError;
            }

            set
            {
                _eskSecuredError = value;
                NotifyOfPropertyChange(() => ESKSecuredError);
                NotifyOfPropertyChange(() => Detail);
                NotifyOfPropertyChange(() => Field);
            }
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }

            set
            {
                _propertyName = value;
            }
        }
        #endregion

        /// <summary>
        /// Starts with an empty list, so RadioTypes is non-null until something assigns null.
        /// </summary>
        public ErrorPanelFields()
        {
            _radioTypes = new List<string>();
        }

        /// <summary>
        /// The list assigned first is replaced at once: _radioTypes ends up as the caller's own
        /// list object, so changes made through either reference are shared, and a null argument
        /// leaves it null. Fields are written directly, so no notifications fire.
        /// </summary>
        public ErrorPanelFields(string element, List<string> radioType, string field, string detail)
        {
            this._element = element;
            this._field = field;
            this._detail = detail;

            _radioTypes = new List<string>();

            _radioTypes = radioType;
        }

        /// <summary>
        /// Works like the four-argument constructor, with the child element also stored and the
        /// same sharing of the caller's list.
        /// </summary>
        public ErrorPanelFields(string element, string childElement, List<string> radioType, string field, string detail)
        {
            this._element = element;
            this._childElement = childElement;
            this._field = field;
            this._detail = detail;

            _radioTypes = new List<string>();

            _radioTypes = radioType;
        }
    }
}
