/*
 * Event data for a user-profile field: the field name and the notify flag are fixed at
 * construction, and the validation and error members are settable, so a handler can record a
 * validation outcome on the same instance.
 */
using System;

/// <summary>
/// Declared outside any namespace, so code refers to it without a using directive.
/// </summary>
public class UserProfileDataEventArgs : EventArgs
{
    #region Private Data
    /// <summary>
    /// Only these two fields are set by the constructor; the others stay false or null until a
    /// setter assigns them.
    /// </summary>
    private bool _isToNotify;
    private string _propertyName;

    private bool _addError;
    private bool _hasError;

    private bool _doValidate;
    private string _error;
    private string _errFieldName;
    private string _errFieldControlName;
    #endregion Private Data

    #region Constructor
    public UserProfileDataEventArgs(string fieldName, bool isNotify)
    {
        _isToNotify = isNotify;
        _propertyName = fieldName;
    }
    #endregion Constructor

    #region Public Properties
    /// <summary>
    /// XmlIgnore is on every property, so XmlSerializer writes none of them if an instance is
    /// serialized.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool IsToNotify
    {
        get { return _isToNotify; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public string PropertyName
    {
        get { return _propertyName; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool AddError
    {
        get
        {
            return _addError;
        }

        set
        {
            _addError = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool HasError
    {
        get
        {
            return _hasError;
        }

        set
        {
            _hasError = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool DoValidation
    {
        get
        {
            return _doValidate;
        }

        set
        {
            _doValidate = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public string Error
    {
        get
        {
            return _error;
        }
        set
        {
            _error = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public string ErrorFieldName
    {
        get
        {
            return _errFieldName;
        }
        set
        {
            _errFieldName = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public string ErrorFieldControlName
    {
        get
        {
            return _errFieldControlName;
        }
        set
        {
            _errFieldControlName = value;
        }
    }
    #endregion Public Properties
}
