/*
 * Serves as the base for model elements. It holds an element's name and its link to a personality
 * model, builds business rules lazily, and records or clears validation errors through the
 * personality model's error list. Assigning CurrentPersonalityModel subscribes the element to
 * EFBChanged and, off the global page, to RadioChanged; these call the virtual hooks
 * ValidateEFBAlone and ActionOnRadioChange. SetDataError and RemoveError pass error descriptions
 * to the personality model and raise ElementChanged when the element gains its first error or
 * loses its last one. RegisterEvent keeps one stored handler per observed model, so
 * UnRegisterEvent and UnRegisterAllEvents can later detach exactly that delegate.
 * CurrentPersonalityModel must be set before SetDataError is called, because that method uses it
 * without a null check.
 */
using BusinessEngineRules_Helper;
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.Concurrent;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Yaml;
using System.Yaml.Serialization;
using Radios = RPM2_Utilities.Radios;

namespace RPM2_Model
{
    /// <summary>
    /// Derived element types override the empty virtual hooks below (validation, defaults, radio
    /// and EFB reactions) and call SetDataError and RemoveError from their property setters.
    /// </summary>
    public class DataElementModel : ICloneable, IDataElementModel
    {
        #region ------------------------------ Members and Constructors ------------------------------

        /// <summary>
        /// Backing for Name property.
        /// </summary>
        private string _name;

        /// <summary>
        /// Backing for the CurrentPersonalityModel property.
        /// </summary>
        private PersonalityModel _currentPersonalityModel;

        /// <summary>
        /// Backing for BRule property.
        /// </summary>
        private BusinessRules _bRule;

        /// <summary>
        /// Backing for SysGlobal property.
        /// </summary>
        private IPersonalitySynopsis _globalPersonalitySynopsis;

        /// <summary>
        /// Flag used for only attach the event once.
        /// </summary>
        private bool _isEventAttached;

        /// <summary>
        /// Concurrent Dictionary to add registered models and its event.
        /// </summary>
        private ConcurrentDictionary<DataElementModel, EventHandler> _registeredEventCollection;

        /// <summary>
        /// The event which is fired when a child element's property is changed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler PropertiesChanged;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataElementModel()
        {
            // Each instance gets its own handler collection. The copy constructor chains here, so
            // a copy starts with no registered handlers of its own.
            _registeredEventCollection = new ConcurrentDictionary<DataElementModel, EventHandler>();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public DataElementModel(DataElementModel dataElementModel)
            : this()
        {
            // Only the personality model is carried over. Going through the property setter, not
            // the field, also subscribes the new instance to the model's EFBChanged and
            // RadioChanged events.
            CurrentPersonalityModel = dataElementModel._currentPersonalityModel;
        }
        #endregion

        #region ------------------------------ Properties ------------------------------

        //This property helps the Serializer to exclude this property while writing datamodel & datalibrary PER's.
        [YamlSerialize(YamlSerializeMethod.Never)]
        //This property helps the code to avoid reinstantiation of same businsess rule object, which increases the execution time when called multiple times.
        public BusinessRules BRule
        {
            // The rules are built at most once and then cached. Later changes to
            // CurrentPersonalityModel or its synopsis do not rebuild them; only the
            // GlobalPersonalitySynopsis setter replaces them.
            get
            {
                // While a global synopsis is attached, the rules built by the setter, with their
                // band-split limits and radio ID, are reused.
                if (_bRule == null && _globalPersonalitySynopsis != null)
                {
                    _bRule = new BusinessRules(_globalPersonalitySynopsis);
                }

                // This is the fallback when no global synopsis is attached: the rules come from
                // the personality model's own synopsis.
                if ((_bRule == null) && (CurrentPersonalityModel != null) && (CurrentPersonalityModel.PersonalitySynopsisModel != null))
                {
                    _bRule = new BusinessRules(CurrentPersonalityModel.PersonalitySynopsisModel);

                    // Tx/Rx limits are copied only when an effective band split exists. Otherwise
                    // they keep whatever values BusinessRules gives them on construction.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel != null &&
                        CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel !=
                        null)
                    {
                        _bRule.TxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                        _bRule.RxMax = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                        _bRule.TxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                        _bRule.RxMin = CurrentPersonalityModel.PersonalitySynopsisModel.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                    }
                    // Unlike the global-synopsis path, RadioID is read here regardless of band
                    // split. ActiveRadioTypeBandSplit therefore has to be set on the synopsis
                    // whenever this branch runs.
                    _bRule.RadioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                }
                // Returns null when neither a global synopsis nor a personality model with a
                // synopsis is available, so callers outside such a state must check for null.
                return _bRule;
            }
        }

        /// <summary>
        /// This property allows if events are attached or not.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEventsAttached
        {
            get
            {
                return _isEventAttached;
            }
            set
            {
                _isEventAttached = value;
            }
        }

        public virtual int RadioId { get; set; }

        /// <summary>
        /// To access settings global page model data in other model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual IPersonalitySynopsis GlobalPersonalitySynopsis
        {
            // Returns the synopsis object itself; the business rules derived from it are held
            // separately in the BRule cache.
            get { return _globalPersonalitySynopsis; }
            set
            {
                // Every assignment replaces the cached rules, even an assignment of null. After
                // setting null, _bRule is still non-null, so the BRule getter never falls back to
                // the personality model's synopsis.
                _globalPersonalitySynopsis = value;
                _bRule = new BusinessRules(_globalPersonalitySynopsis);

                // Limits and RadioID are applied only when the whole chain down to
                // EffectiveBandSplitForModel is present. Otherwise the fresh rules keep their
                // constructor defaults, including RadioID.
                if (_globalPersonalitySynopsis != null &&
                    _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel != null &&
                    _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel != null)
                {


                    _bRule.TxMax = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxHighDbl;
                    _bRule.RxMax = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxHighDbl;
                    _bRule.TxMin = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.TxLowDbl;
                    _bRule.RxMin = _globalPersonalitySynopsis.AddedRadioBandSplitDefinitionForModel.EffectiveBandSplitForModel.RxLowDbl;
                    _bRule.RadioID = _globalPersonalitySynopsis.ActiveRadioTypeBandSplit.RadioID;
                }
            }
        }

        /// <summary>
        /// An empty hook for derived types to seed their initial field values; the Type 99 decode
        /// model, for example, turns its Jalvelin flag on here.
        /// </summary>
        public virtual void SetDefaultValues()
        {
        }

        /// <summary>
        /// Override as appropriate to handle node label generation.
        /// </summary>
        /// <returns>Name for the node in the UI tree.</returns>
        public virtual string GetParentName()
        {
            // SetDataError uses this as the Name of each error. When it returns null or empty,
            // that error is labelled "N/A".
            return Name;
        }

        public virtual DataElementModel CreateCopy()
        {
            // Returns a plain DataElementModel that carries only the personality model. A derived
            // type must override this to get a copy of its own type and data.
            return new DataElementModel(this);
        }

        public virtual string GetAdditionalString()
        {
            // SetDataError appends this to every error as AdditionalErrorString; the base adds
            // nothing.
            return "";
        }

        /// <summary>
        /// Gets and sets the name used to build labels in the tree, and used by others to identify a unique instance by name.
        /// Derived classes add code as appropriate.
        /// </summary>
        [CompareProperty(DisplayName = "Name", Order = 1)]
        [Field(FieldName = "Name")]
        public string Name
        {
            get { return _name; }
            set
            {
                // The previous value is kept so the setter can tell whether the name really
                // changed.
                var currentName = _name;

                _name = value;
                // Validation runs after the new value is stored, so ValidateName overrides see the
                // updated name.
                this.ValidateName(this);

                // For these three element types, the additional string is rechecked on every
                // assignment. For all others it is rechecked only when the name actually changes
                // and the element already has an error. For example, renaming "A" to "B" on an
                // element without errors skips the check.
                if (ElementName == "Site List" || ElementName == "User Alias List" || ElementName == "P25 Wide Area Network")
                {
                    ValidateAdditionalString();
                }
                else
                {
                    if (currentName != value && HasError)
                        ValidateAdditionalString();
                }
            }
        }
        /// <summary>
        /// Gets and sets the personality model.
        /// This is the source data model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PersonalityModel CurrentPersonalityModel
        {
            get { return _currentPersonalityModel; }
            set
            {
                // The field is stored before any subscription, so handlers that fire later see the
                // new model.
                _currentPersonalityModel = value;
                if (_currentPersonalityModel != null)
                {
                    // Removing before adding keeps a single subscription when the same model is
                    // assigned more than once.
                    _currentPersonalityModel.EFBChanged -= _currentPersonalityModel_EFBChanged;
                    _currentPersonalityModel.EFBChanged += _currentPersonalityModel_EFBChanged;

                    // RadioChanged is wired only for non-global pages; EFBChanged is wired in both
                    // cases.
                    if (!_currentPersonalityModel.IsGlobalPage)
                    {
                        _currentPersonalityModel.RadioChanged -= _currentPersonalityModel_RadioChanged;
                        _currentPersonalityModel.RadioChanged += _currentPersonalityModel_RadioChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Runs ValidateEFBAlone with the model's error-UI update flag cleared, so errors raised
        /// during validation do not trigger UI updates.
        /// </summary>
        private void _currentPersonalityModel_EFBChanged(object sender, EventArgs e)
        {
            if (CurrentPersonalityModel != null)
            {
                bool isErrorUIUpdateNeeded = CurrentPersonalityModel.isErrorUIUpdateNeeded;
                CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                ValidateEFBAlone();
                // The flag is restored to true only if it was true before. If it was false, it
                // keeps whatever value validation left behind.
                if (isErrorUIUpdateNeeded)
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
            }
        }

        private void _currentPersonalityModel_RadioChanged(object sender, EventArgs e)
        {
            // The global-page check is repeated so that a model which became global after
            // subscribing does not run radio-change actions.
            if (_currentPersonalityModel != null && !_currentPersonalityModel.IsGlobalPage)
            {
                ActionOnRadioChange();
            }
        }

        /// <summary>
        /// GetGUID converts this to a string and uses it as the Guid that identifies this element's
        /// errors.
        /// </summary>
        public int RefID { get; set; }

        /// <summary>
        /// Name of the element type for use in different scenarios.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty(DisplayName = "Element Name", Order = 1)]
        public string ElementName { get; set; }

        /// <summary>
        /// Represents the index of the element within the list it came from.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int SerializedIndex { get; set; }

        /// <summary>
        /// While true, the Order setter skips ValidateOrder but still runs
        /// ValidateAdditionalString.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsDuplicating { get; set; }

        /// <summary>
        /// True only when the element has at least one error that applies to the current radio. An
        /// error applies if it is marked AllRadios, or if its SupportedRadioTypes contains every
        /// bit of the radio's mask. With illustrative masks, radio bits 0100 and error bits 0110
        /// give 0100 after the AND, which matches; error bits 0010 give 0000, which does not.
        /// </summary>
        public bool HasError
        {
            get
            {
                if (CurrentPersonalityModel != null)
                {
                    // This is the radio used when the synopsis or its active radio type band split
                    // is missing.
                    Radios selectedRadio = Radios.XG100M;

                    if (CurrentPersonalityModel.PersonalitySynopsisModel != null
                        && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
                    {
                        selectedRadio = (Radios)CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                    }
                    // ID_XL185P_Radio errors are judged with the ID_XL200_Radio mask.
                    if (selectedRadio == Radios.ID_XL185P_Radio)
                    {
                        selectedRadio = Radios.ID_XL200_Radio;
                    }

                    // No entry and an empty list are treated the same: the element has no errors.
                    if (!_currentPersonalityModel.ListOfError.ContainsKey(this) || _currentPersonalityModel.ListOfError[this].Count == 0)
                    {
                        return false;
                    }

                    if (_currentPersonalityModel.ListOfError[this].Any(a => a.SupportedRadioTypes == ErrorHandlingForRadios.AllRadios ||
                                                                            (a.SupportedRadioTypes & ErrorHandleHelper.SupportedRadioTypes[selectedRadio]) ==
                                                                            ErrorHandleHelper.SupportedRadioTypes[selectedRadio]))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the Detail of the first recorded error for the property, or null if there is
        /// none. Unlike HasError, it does not filter by radio type.
        /// </summary>
        public string HasPropertyError(string propertyName)
        {
            if (CurrentPersonalityModel != null)
            {
                if (!_currentPersonalityModel.ListOfError.ContainsKey(this) || _currentPersonalityModel.ListOfError[this].Count == 0)
                {
                    return null;
                }
                var propertyErrors = _currentPersonalityModel.ListOfError[this].Where(ind => ind.PropertyName == propertyName).ToList();

                return propertyErrors.Count == 0 ? null : propertyErrors.Select(a => a.Detail).First();
            }

            return null;
        }

        /// <summary>
        /// Fills the identity fields of an error: RefID as the Guid, with no child object. Derived
        /// types can override this to report a different identity.
        /// </summary>
        protected virtual void GetGUID(ErrorPanelFields _errorPanelFields)
        {
            _errorPanelFields.Guid = RefID.ToString();
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ErrChildObject = null;
        }

        /// <summary>
        /// Records an error whose radio scope comes from the property's FieldAttribute, or
        /// AllRadios on the global page. The error is handed to the personality model, which keeps
        /// the per-element error list.
        /// </summary>
        internal virtual void SetDataError(string propertyName, string message, string ctrlName = "",
                                          
                                          bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            var errorPanelFields = new ErrorPanelFields
            {
                Element = ElementName,
                Name = GetParentName(),
            };
            // An element with no parent name still gets a visible label in the error entry.
            errorPanelFields.Name = string.IsNullOrEmpty(errorPanelFields.Name) ? "N/A" : errorPanelFields.Name;
            GetGUID(errorPanelFields);
            errorPanelFields.ESKSecuredError = false;
            errorPanelFields.AdditionalErrorString = GetAdditionalString();

            // The named property must exist. A property without a FieldAttribute falls back to
            // the property name.
            var fieldAttribute = GetType().GetProperty(propertyName).GetCustomAttributes(true).FirstOrDefault(a => (a is FieldAttribute)) as FieldAttribute;

            // The property name is the default Field label. It is replaced by the attribute's
            // FieldName, or by the override name when one is given.
            errorPanelFields.Field = propertyName;
            if (fieldAttribute != null)
            {
                if (overRideFieldAttributeName == "")
                {
                    errorPanelFields.Field = fieldAttribute.FieldName;
                }
                else
                {
                    errorPanelFields.Field = overRideFieldAttributeName;
                }

                // The radio scope is set only inside this attribute branch. An error on a property
                // without a FieldAttribute keeps the default SupportedRadioTypes of
                // ErrorPanelFields.
                if (CurrentPersonalityModel.IsGlobalPage)
                {
                    errorPanelFields.SupportedRadioTypes = ErrorHandlingForRadios.AllRadios;
                }
                else
                {
                    errorPanelFields.SupportedRadioTypes = fieldAttribute.SupportedRadios;
                }
            }

            errorPanelFields.PropertyName = propertyName;

            // A grid-referenced error names its grid column after the control; otherwise the
            // column is named after the property.
            if (isreferenceinGrid)
            {
                errorPanelFields.GridColumnName = ctrlName;
            }
            else
            {
                errorPanelFields.GridColumnName = propertyName;
            }
            errorPanelFields.Detail = message;
            errorPanelFields.ControlName = ctrlName;

            // The error is added through the personality model's event; this class does not change
            // ListOfError directly.
            _currentPersonalityModel.RaiseAddErrorDetails(this, errorPanelFields);

            // ElementChanged fires only when this error is the element's first one. An element
            // going from 0 to 1 errors raises it; adding a second error, for a count of 2, does
            // not.
            if (!CurrentPersonalityModel.ListOfError.ContainsKey(this) ||
                CurrentPersonalityModel.ListOfError[this].Count == 1)
            {
                if (ElementChanged != null)
                {
                    RaiseElementChanged();
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the radio scope, which is applied
        /// whether or not an attribute exists. First is used instead of FirstOrDefault, so the
        /// property must carry a FieldAttribute.
        /// </summary>
        internal virtual void SetDataError(string propertyName, string message, string ctrlName,
                                           ErrorHandlingForRadios supportedRadios,
                                           bool isreferenceinGrid = false, string gridColumnName = "", string overRideFieldAttributeName = "")
        {
            var errorPanelFields = new ErrorPanelFields
            {
                Element = ElementName,
                Name = GetParentName(),
            };
            errorPanelFields.Name = string.IsNullOrEmpty(errorPanelFields.Name) ? "N/A" : errorPanelFields.Name;
            GetGUID(errorPanelFields);
            errorPanelFields.ESKSecuredError = false;
            errorPanelFields.AdditionalErrorString = GetAdditionalString();

            var fieldAttribute = GetType().GetProperty(propertyName).GetCustomAttributes(true).First(a => (a is FieldAttribute)) as FieldAttribute;

            errorPanelFields.Field = propertyName;
            if (fieldAttribute != null)
            {
                if (overRideFieldAttributeName == "")
                {
                    errorPanelFields.Field = fieldAttribute.FieldName;
                }
                else
                {
                    errorPanelFields.Field = overRideFieldAttributeName;
                }
            }

            // On the global page, the caller's supportedRadios is ignored and the error applies to
            // all radios.
            if (CurrentPersonalityModel.IsGlobalPage)
            {
                errorPanelFields.SupportedRadioTypes = ErrorHandlingForRadios.AllRadios;
            }
            else
            {
                errorPanelFields.SupportedRadioTypes = supportedRadios;
            }
            errorPanelFields.PropertyName = propertyName;

            // The grid column is chosen in this order: the control name for grid references, then
            // an explicit gridColumnName, then the property name.
            if (isreferenceinGrid)
            {
                errorPanelFields.GridColumnName = ctrlName;
            }
            else if (!string.IsNullOrEmpty(gridColumnName))
            {
                errorPanelFields.GridColumnName = gridColumnName;
            }
            else
            {
                errorPanelFields.GridColumnName = propertyName;
            }
            errorPanelFields.Detail = message;
            errorPanelFields.ControlName = ctrlName;
            

            _currentPersonalityModel.RaiseAddErrorDetails(this, errorPanelFields);

            // As in the other overload, the change event is raised only for the element's first
            // error.
            if (!CurrentPersonalityModel.ListOfError.ContainsKey(this) ||
                CurrentPersonalityModel.ListOfError[this].Count == 1)
            {
                if (ElementChanged != null)
                {
                    RaiseElementChanged();
                }
            }
        }

        /// <summary>
        /// Replays an error recorded elsewhere onto this element, keeping its radio scope and grid
        /// column. Field is recomputed from this type's attribute, so the property must exist on
        /// this type with a FieldAttribute.
        /// </summary>
        internal virtual void CopyDataError(ErrorPanelFields sourceErrorPanelField)
        {
            SetDataError(sourceErrorPanelField.PropertyName, sourceErrorPanelField.Detail, sourceErrorPanelField.ControlName,
                sourceErrorPanelField.SupportedRadioTypes, false, sourceErrorPanelField.GridColumnName);
        }

        /// <summary>
        /// This method raises property changed event which is subscribed by parent.
        /// </summary>
        public virtual void RaisePropertyChangedEvent()
        {
            // Notifies whichever parent subscribed to PropertiesChanged; nothing is raised when
            // there are no subscribers.
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds the identity of the error to clear (element, Guid, property, grid column, field)
        /// and asks the personality model to remove it. Any failure is logged instead of thrown.
        /// </summary>
        internal virtual void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            try
            {
                var errorPanelFields = new ErrorPanelFields();

                errorPanelFields.Element = ElementName;
                GetGUID(errorPanelFields);
                errorPanelFields.PropertyName = propertyName;

                if (isreferenceinGrid)
                {
                    errorPanelFields.GridColumnName = controlName;
                }
                else
                {
                    errorPanelFields.GridColumnName = propertyName;
                }

                FieldAttribute fieldAttribute2 = null;
                // Only the first FieldAttribute on the property is used, just as in SetDataError.
                foreach (var attribute in GetType().GetProperty(propertyName).GetCustomAttributes(true))
                {
                    if (attribute is FieldAttribute)
                    {
                        fieldAttribute2 = attribute as FieldAttribute;
                        break;
                    }
                }

                // The field label is resolved in this order: the override name, then the
                // attribute's FieldName, then the property name.
                errorPanelFields.Field = string.IsNullOrEmpty(overRideFieldName) ? (fieldAttribute2 != null ? fieldAttribute2.FieldName : propertyName) : overRideFieldName;

                // Removal is requested only when the element currently has errors, so clearing a
                // property on an error-free element does nothing.
                if (CurrentPersonalityModel != null
                    && CurrentPersonalityModel.ListOfError != null
                    && CurrentPersonalityModel.ListOfError.ContainsKey(this) && CurrentPersonalityModel.ListOfError[this].Count > 0)
                {
                    _currentPersonalityModel.RaiseRemoveError(this, errorPanelFields);

                    // ElementChanged fires when the last error is gone, mirroring the first-error
                    // rule in SetDataError.
                    if (CurrentPersonalityModel.ListOfError[this].Count == 0)
                    {
                        if (ElementChanged != null)
                        {
                            RaiseElementChanged();
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                // A property name this type doesn't declare makes GetProperty return null. The
                // resulting exception is caught and logged here, so the caller never sees it.
                Logger.Log(RPMLogType.Error, "RemoveError(" + propertyName + ")", exception.Message);
            }
        }

        /// <summary>
        /// While handlers run, the UI-update flag is set to the value of
        /// CommonFunctionalities.IsSystemRefered. Afterwards it is forced back to true only if it
        /// was true before.
        /// </summary>
        public virtual void RaiseElementChanged()
        {
            if (ElementChanged != null)
            {
                bool isErrorUIUpdateNeeded = false;
                if (CurrentPersonalityModel != null)
                {
                    isErrorUIUpdateNeeded = CurrentPersonalityModel.isErrorUIUpdateNeeded;
                    if (CommonFunctionalities.IsSystemRefered)
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
                    }
                    else
                    {
                        CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
                    }
                }

                ElementChanged(this, new EventArgs());
                if (isErrorUIUpdateNeeded)
                    CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
            }
        }

        /// <summary>
        /// Event to notify the parent or other dependent object when a model changes.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public event EventHandler ElementChanged;



        /// <summary>
        /// Register an event.
        /// </summary>
        /// <param name="newModel"></param>
        /// <param name="oldModel"></param>
        /// <param name="method"></param>
        internal virtual void RegisterEvent(DataElementModel newModel, DataElementModel oldModel, Action method)
        {
            // The caller's action is wrapped in a new delegate, which is then stored so it can be
            // detached later.
            EventHandler eventHandler = delegate (object s, EventArgs e)
            {
                method();
            };

            if (oldModel != null)
            {
                // The handler stored for the old model is detached and forgotten, so that model
                // stops triggering the action.
                if (_registeredEventCollection.ContainsKey(oldModel))
                {
                    oldModel.ElementChanged -= _registeredEventCollection[oldModel];
                    ((IDictionary<DataElementModel, EventHandler>)_registeredEventCollection).Remove(oldModel);
                }
                else
                {
                    oldModel.ElementChanged -= eventHandler;
                }
            }

            if (newModel != null)
            {
                // The collection is keyed by the observed model and holds one handler per model.
                // Registering a model that is already present overwrites its stored handler.
                newModel.ElementChanged += eventHandler;
                if (!_registeredEventCollection.ContainsKey(newModel))
                {
                    _registeredEventCollection.TryAdd(newModel, eventHandler);
                }
                else
                {
                    _registeredEventCollection[newModel] = eventHandler;
                }
            }
        }

        /// <summary>
        /// UnRegister an event.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="method"></param>
        internal virtual void UnRegisterEvent(DataElementModel model, Action method)
        {
            // A fresh delegate never equals one already attached, so a handler stored by
            // RegisterEvent is detached through the collection.
            EventHandler eventHandler = delegate (object s, EventArgs e)
            {
                method();
            };

            if (model != null)
            {
                EventHandler registeredHandler;
                // TryRemove both fetches and removes the stored handler, so a second
                // UnRegisterEvent for the same model finds nothing to remove.
                if (_registeredEventCollection.TryRemove(model, out registeredHandler))
                {
                    model.ElementChanged -= registeredHandler;
                }
                else
                {
                    model.ElementChanged -= eventHandler;
                }
            }
        }

        /// <summary>
        /// Unregisters all the events in Async Mode.
        /// </summary>
        public async void AsyncUnRegisterEvents()
        {
            // This is async void, so it returns at the first await. Callers cannot await the work
            // on the thread pool or catch its exceptions.
            await Task.Run(() => UnRegisterAllEvents());
        }

        /// <summary>
        /// Unregisters all the events.
        /// </summary>
        internal virtual void UnRegisterAllEvents()
        {
            // Detaches this element from the personality model's events and from every model
            // registered through RegisterEvent, then empties the collection.
            if (_currentPersonalityModel != null)
            {
                _currentPersonalityModel.EFBChanged -= _currentPersonalityModel_EFBChanged;
                _currentPersonalityModel.RadioChanged -= _currentPersonalityModel_RadioChanged;
            }
            // Enumerating a ConcurrentDictionary does not throw if another thread changes it,
            // which matters when this runs through AsyncUnRegisterEvents.
            foreach (KeyValuePair<DataElementModel, EventHandler> item in _registeredEventCollection)
            {
                item.Key.ElementChanged -= item.Value;
            }
            _registeredEventCollection.Clear();
        }

        /// <summary>
        /// Called when property has some error.
        /// </summary>
        public virtual void ValidateName<T>(T model)
        {
        }

        /// <summary>
        /// Called when property has some error.
        /// </summary>
        public virtual void ValidateNameForOpenPers()
        {
        }

        /// <summary>
        /// Called when properties effected by business rules.
        /// </summary>
        public virtual void RunBusinessRule()
        {
        }

        /// <summary>
        /// Called when Child elements referenceID assigned to them on BackNavigation from ID.
        /// </summary>
        public virtual void AssignReferenceOnID()
        {
        }

        /// <summary>
        /// Called from the EFBChanged handler while the error-UI update flag is cleared.
        /// </summary>
        public virtual void ValidateEFBAlone()
        {
        }

        /// <summary>
        /// Called from the RadioChanged handler, only while the personality model is not a global
        /// page.
        /// </summary>
        public virtual void ActionOnRadioChange()
        {
        }

        public virtual void ValidateChildElementsForParent()
        {
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy. The clone shares the handler collection, cached
        /// business rules, personality model and event subscriber lists with the original.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
        #region --------------------Multi line filed and validation--------------------
        /// <summary>
        /// Backing field for Order, which derived types can override.
        /// </summary>
        private string _order;
        [CompareProperty(DisplayName = "Order Number", Order = 1)]
        [Field(FieldName = "Order", SupportedRadios = ErrorHandlingForRadios.AllRadios)]
        public virtual string Order
        {
            get { return _order; }
            set
            {
                // ValidateOrder is skipped while duplicating, but the additional string is always
                // revalidated, even if the value did not change.
                _order = value;

                //ESK don't have this field when we import, so can't be validated while importing
                if (!IsDuplicating)
                {
                    ValidateOrder();
                }
                ValidateAdditionalString();
            }
        }

        /// <summary>
        /// An empty hook that derived types override to check Order; the Order setter calls it
        /// unless IsDuplicating is true.
        /// </summary>
        internal virtual void ValidateOrder()
        {

        }

        internal virtual void ValidateSystemReference()
        {
        }

        /// <summary>
        /// An empty hook, rerun from the Name and Order setters, for derived types that build error
        /// text from these values.
        /// </summary>
        internal virtual void ValidateAdditionalString()
        {
        }

        internal virtual void ChangePropertyValues()
        {

        }


        #endregion
    }
}
