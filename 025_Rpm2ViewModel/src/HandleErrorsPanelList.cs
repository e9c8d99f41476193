/*
 * Keeps the panel's list of validation errors as an observable collection of ErrorPanelFields
 * entries, and derives from it one flag per section of the editor. Other code adds, copies,
 * renames, edits and removes entries, and identifies each entry by object guid, child guid and
 * field. Each entry also carries a list of radio names and a RadioType display string.
 * RefereshErrorList builds that string from this panel's RadioTypes and the entry's
 * SupportedRadioTypes bit set. Any change in the list's membership raises CollectionChanged, which
 * reruns RevalidateRailError: it clears every flag, sets flags again from the entries whose data
 * element still reports an error, and then notifies the Has... getters. Edits to an entry already
 * in the list change no membership, so they leave the flags as they were.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Yaml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Deriving from Caliburn.Micro's Screen is what gives NotifyOfPropertyChange, which raises
    /// PropertyChanged for bound views; the YamlSerialize attributes with the Assigned method mark
    /// the class and its members for the System.Yaml.Serialization serializer.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Assigned)]
    public class HandleErrorsPanelList : Screen
    {
        /// <summary>
        /// Holds the value SelectedRadioType had just before its last assignment; the setter writes
        /// it on every set, even when the new value equals the current one.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string oldValue;
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public IRPMEventAggregator _eventAggregator;

        #region "Structures and Objects"
        /// <summary>
        /// The one store of error entries for the panel; it is created in the constructor and never
        /// replaced, so the CollectionChanged subscription made there stays on this instance for
        /// the object's lifetime.
        /// </summary>
        private ObservableCollection<ErrorPanelFields> _listOfErrors;
        /// <summary>
        /// Maps a string key to a list of Radios values; RefereshErrorList looks up each name from
        /// RadioTypes here to find the radios whose bit masks it tests. It is filled once in the
        /// constructor and only read afterwards.
        /// </summary>
        private Dictionary<string, List<Radios>> _radioWithDescription;
        /// <summary>
        /// Radio names offered in the UI, seeded with "All". RefereshErrorList walks this
        /// collection, not an entry's own radio list, when it builds the RadioType string, so a
        /// name added here shows in an entry's string only once that entry is refreshed again.
        /// </summary>
        private ObservableCollection<string> _radioTypes;
        /// <summary>
        /// Radio type selected in UI.
        /// </summary>
        private string _selectradioType;
        private string _persName;
        /// <summary>
        /// Lookup helper shared by the add, update and rename methods; the copy and remove methods
        /// create a fresh ErrClassOperation on each call instead.
        /// </summary>
        private ErrClassOperation _errclass;
        #endregion

        #region "Boolean Variables Declaration"

        /// <summary>
        /// Per-section flags written only by RevalidateRailError, which clears them all and sets
        /// them again from the current list; the Has... getters just return them, so between passes
        /// they hold the result of the last pass.
        /// </summary>
        private bool hasOptionsErrors;
        private bool hasAccDeviceOptsErrors;
        private bool hasProgrammbleStatusIconsptsErrors;
        private bool hasProgrammbleMenuOptsErrors;
        private bool hasProgrammableSwitchesOptsErrors;
        private bool hasP25OTAROptsErrors;
        private bool hasP25VROptsErrors;
        private bool hasP25WANErrors;
        private bool hasEDataConfigsErrors;
        private bool hasPortableRadioOptsErrors;
        private bool hasPowerUpOptsErrors;
        private bool hasProgmOptErrors;
        private bool hasProgmPhonOptsErrors;
        private bool hasProgmIndOptsErrors;
        private bool hasScanOptsErrors;
        private bool hasDataOptsErrors;
        private bool hasDesktopOptsErrors;
        private bool hasGeneralOptsErrors;
        private bool hasSystemScanOptsErrors;
        private bool hasProScanOptErrors;        
        private bool hasRadioTextLinkMessagesErrors;
        private bool hasPortableRadioKnobOptsErrors;
        private bool hasType99Errors;
        private bool hasTimerOptsErrors;
        private bool hasSignalingOptsErrors;
        private bool hasSirenAndLightsOptsErrors;
        private bool hasNetworkOptsErrors;
        private bool hasMacrokeysOptsErrors;
        private bool hasAudioSettingsOptsErrors;
        private bool hasExternalIOOptsErrors;
        private bool hasExternalSpeakerOptsErrors;
        private bool hasPortableRadioKeyPadsErrors;
        private bool hasWlanOptsErrors;
        private bool hasRouterOptsErrors;
        private bool hasAPNOptsErrors;
        private bool hasDisplaySettingsOptsErrors; 
        private bool hasClockSettingsOptsErrors;
        private bool hasStatusMessageOptsErrors;
        private bool hasStealthModeOptsErrors;

        /// <summary>
        /// hasSetsErrors and hasSystemsErrors in this group, like hasOptionsErrors above, are group
        /// flags that RevalidateRailError raises together with any member flag of their group.
        /// </summary>
        private bool hasSetsErrors;
        private bool hasTFSErrors;
        private bool hasCFSErrors;
        private bool hasP25CFSErrors;
        private bool hasIDENErrors;
        private bool hasP25GroupSetErrors;
        private bool hasSystemsErrors;
        private bool hasZonesErrors;
        private bool hasCustomScanErrors; 
        private bool hasConventionalErrors;
        private bool hasBeOnErrors;
        private bool hasMCPTTErrors;
        private bool hasP25ConventionalErrors;
        private bool hasP25TrunkedErrors;
        private bool hasPCSErrors;
        private bool hasICSErrors;
        private bool hasSupervisoryOptsErrors;
        private bool hasConvEmerHomeChanOptsErrors;
        private bool hasToneEncodeOptionsErrors;
        private bool hasKeyNamesListOptsErrors;
        private bool hasVoiceAnnunciationErrors;
        private bool hasVRMobileOptsErrors;
        /// <summary>
        /// Plain stored value behind IsGlobalSets; nothing in this class derives it from the error
        /// list.
        /// </summary>
        private bool _isGlobalSets;
        private bool hasDigitalVoiceOptionsErrors;
        private bool hasBluetoothSettingsOptionsErrors;
        private bool hasEclipseProgBtnOptsErrors;
        private bool hasEDACSGroupSetErrors;
        private bool hasEDACSIPSystemErrors;
        private bool hasEDACSSystemErrors;
        private bool hasEDACSIPGroupSetErrors;
        private bool hasSystemGroupOptsErrors;
        private bool hasDTMFOptionsErrors;
        private bool hasAlertOptsErrors;
        private bool hasAnalogVehicularOptsErrors;
        private bool hasNetworkOptionsErrors;
        private bool hasKeypadOptsErrors;
        private bool hasMandownOptsErrors;
        private bool hasXLPOptionsErrors;
        private bool hasGPSSettingsOptsErrors;

        /// <summary>
        /// Plain stored value behind IsUserProfile. hasListsErrors in this group is the group flag
        /// raised by the P25 Wide Area Network, Site List and User Alias List entries.
        /// </summary>
        private bool _isUserProfile;
        private bool hasUserProfileErrors;
        private bool hasSiteListOptsErrors;
        private bool hasUserAliasListErrors;
        private bool hasListsErrors;

        /// <summary>
        /// Flags for further option sections; RevalidateRailError raises hasOptionsErrors whenever
        /// it sets any of them.
        /// </summary>
        private bool hasECheckInTimerErrors;
        private bool hasHazardModeOptsErrors;
        private bool hasSelfCheckOptsErrors;
        private bool hasIncidentCommandOptsErrors;
        private bool hasEventLoggingOptsErrors;
        private bool hasVideoSettingOptsErrors;
        private bool hasZoneGrpKeyOptsErrros;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public HandleErrorsPanelList()
        {
            // The list starts empty, and nothing is added to it before the handler is attached at
            // the end of the constructor, so no revalidation runs during construction and every
            // flag starts false.
            _listOfErrors = new ObservableCollection<ErrorPanelFields>();
            _radioTypes = new ObservableCollection<string>();
            // "All" is both the first radio name and the initial selection, so RadioTypes is never
            // empty after construction; RefereshErrorList skips "All" unless it is also a key of
            // _radioWithDescription.
            _radioTypes.Add("All");
            _selectradioType = "All";
            _errclass = new ErrClassOperation();
            // Loaded once here; a name in RadioTypes with no key in this map contributes nothing
            // to any entry's RadioType string.
            _radioWithDescription = CommonFunctionalities.GetEnumListBasedOnDescriptions<Radios>();
            // From here on, every add, remove, replace, move or reset on _listOfErrors reruns
            // RevalidateRailError. Property changes on an entry that is already in the list raise
            // no CollectionChanged, so they do not recompute the flags.
            _listOfErrors.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
        }
        #endregion

        #region "Subscriber/Publisher Methods"

        /// <summary>
        /// Handler for changes of the error list that revalidates the error flags of the sections.
        /// </summary>
        /// <param name="Sender">The changed error list</param>
        /// <param name="e">Details of the collection change</param>
        public void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputes every flag from scratch on each collection change, so adding or removing
            // N entries one at a time runs the whole pass N times, each pass walking the full
            // list.
            RevalidateRailError(); 
        }

        #endregion

        #region "Properties"
        /// <summary>
        /// Returns the live collection rather than a copy, so bindings and callers see changes as
        /// they happen; with no setter, the constructor's CollectionChanged subscription always
        /// stays on the collection that is exposed.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<ErrorPanelFields> ListOfErrors
        {
            get
            {
                return _listOfErrors;
            }
        }
        /// <summary>
        /// Live collection whose contents drive RefereshErrorList; the constructor seeds it with
        /// "All".
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<string> RadioTypes
        {
            get { return _radioTypes; }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string SelectedRadioType
        {
            get { return _selectradioType; }
            set
            {
                // Saves the outgoing value first, so oldValue always holds the previous selection:
                // going from "All" to "X" leaves oldValue "All" and SelectedRadioType "X". There
                // is no equality check, so setting "X" again makes oldValue "X" and still raises
                // the notification.
                oldValue = _selectradioType;
                _selectradioType = value;
                NotifyOfPropertyChange("SelectedRadioType");
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Add Error to error Fields
        /// </summary>
        public void AddErrorToList(ErrorPanelFields errorPanelFields)
        {
            // Looks for an existing entry with the same object guid, child guid and field, so
            // repeated reports of one field's error update a single row instead of adding
            // duplicates; null means no such entry exists yet.
            ErrorPanelFields errorPanelFields1 = _errclass.GetError(_listOfErrors, errorPanelFields.Guid, errorPanelFields.ChildGuid, errorPanelFields._field);
            if (errorPanelFields1 != null)
            {
                // On a match, only Name, ESKSecuredError, Detail and the radio list are refreshed;
                // Element, control and column names, the error objects, AllFlag and
                // SupportedRadioTypes keep the values from when the entry was first added.
                errorPanelFields1.Name = errorPanelFields.Name;

                errorPanelFields1.ESKSecuredError = errorPanelFields.ESKSecuredError;
                // A Detail that already equals the translated "EskSecured" text wrapped in
                // asterisks is kept, so later reports for the same field do not overwrite that
                // text; any other current Detail is replaced with the incoming one.
                if (errorPanelFields1.Detail != ("******" + RPM2_Utilities.Translator.Translate.Translate("EskSecured") + "*****"))
                {
                    errorPanelFields1.Detail = errorPanelFields._detail;
                }
                // The radio is appended only if it is not listed yet and the list does not hold
                // "All". With ["A"], a report for "B" gives ["A","B"]; a second report for "B"
                // changes nothing; with ["All"], no name is ever added.
                if (!errorPanelFields1._radioTypes.Contains(errorPanelFields.RadioType) && !errorPanelFields1._radioTypes.Contains("All"))
                {
                    errorPanelFields1._radioTypes.Add(errorPanelFields.RadioType);
                }
                // Recomputes the RadioType string. The entry stays in the collection, so no
                // CollectionChanged fires here and this branch does not rebuild the section flags.
                RefereshErrorList(errorPanelFields1);
            }
            else
            {
                // The new entry is built field by field from the incoming one, so the caller's
                // instance is not the object placed in the list.
                errorPanelFields1 = new ErrorPanelFields();

                errorPanelFields1.Element = errorPanelFields.Element;
                errorPanelFields1.Name = errorPanelFields.Name;
                errorPanelFields1.Guid = errorPanelFields.Guid;
                errorPanelFields1.ChildGuid = errorPanelFields.ChildGuid;
                errorPanelFields1.ESKSecuredError = errorPanelFields.ESKSecuredError;
                errorPanelFields1.Field = errorPanelFields._field;
                errorPanelFields1.Detail = errorPanelFields._detail;
                errorPanelFields1.AdditionalErrorString = errorPanelFields._additionalErrorString;
                errorPanelFields1.ErrChildObject = errorPanelFields.ErrChildObject;
                errorPanelFields1.ControlName = errorPanelFields.ControlName;
                errorPanelFields1.GridColumnName = errorPanelFields.GridColumnName;
                errorPanelFields1.ErrObject = errorPanelFields.ErrObject;
                errorPanelFields1.AllFlag = errorPanelFields.AllFlag;
                errorPanelFields1.SupportedRadioTypes = errorPanelFields.SupportedRadioTypes;
                errorPanelFields1.PropertyName = errorPanelFields.PropertyName;

                // A fresh one-item list holding the reporting radio; later reports for the same
                // key grow it through the match branch above.
                List<string> _radioTypes = new List<string>();
                _radioTypes.Add(errorPanelFields.RadioType);
                errorPanelFields1.RadioTypes = _radioTypes;

                // RadioType is computed before insertion, so the row already carries its display
                // string when the collection raises CollectionChanged and the flags are
                // revalidated.
                RefereshErrorList(errorPanelFields1);
                CommonFunctionalities.AddToListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields1);
            }

            // Raised on both branches, so bindings on ListOfErrors update even when only an
            // existing entry changed.
            NotifyOfPropertyChange("ListOfErrors");
        }

        /// <summary>
        /// Add Error for a Element to error list
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void AddErrorToList(string radioName, string className, string classObjectName, string classObjectGuid,
            string childClassObjectName, string childClassObjectGuid, string propertyName, string errorMessage,
            object errChildObject, string errControlName, string errGridColumnName)
        {
            // Uses the same key as the object overload: object guid, child guid and property name.
            ErrorPanelFields errorPanelFields1 = _errclass.GetError(_listOfErrors, classObjectGuid, childClassObjectGuid, propertyName);
            if (errorPanelFields1 != null)
            {
                // Unlike the object overload, this branch always overwrites Detail, with no ESK
                // text check, and adds the radio name even when the list holds "All"; ["All"] plus
                // a report for "B" becomes ["All","B"].
                errorPanelFields1.Name = classObjectName;
                errorPanelFields1.Detail = errorMessage;
                if (!errorPanelFields1._radioTypes.Contains(radioName))
                {
                    errorPanelFields1._radioTypes.Add(radioName);
                }
                RefereshErrorList(errorPanelFields1);
            }
            else
            {
                // Only the passed values are set; SupportedRadioTypes, AllFlag, ErrObject and
                // ESKSecuredError keep whatever new ErrorPanelFields() gives them, and
                // RefereshErrorList below works from that SupportedRadioTypes value.
                errorPanelFields1 = new ErrorPanelFields();

                errorPanelFields1.Element = className;
                errorPanelFields1.Name = classObjectName;
                errorPanelFields1.Guid = classObjectGuid;
                errorPanelFields1.ChildGuid = childClassObjectGuid;
                errorPanelFields1.Field = propertyName;
                errorPanelFields1.Detail = errorMessage;
                errorPanelFields1.ErrChildObject = errChildObject;
                errorPanelFields1.ControlName = errControlName;
                errorPanelFields1.GridColumnName = errGridColumnName;

                List<string> _radioTypes = new List<string>();
                _radioTypes.Add(radioName);

                errorPanelFields1.RadioTypes = _radioTypes;

                RefereshErrorList(errorPanelFields1);
                // This overload ends without NotifyOfPropertyChange("ListOfErrors"). A new entry
                // still surfaces through the collection's own change event, but an update on the
                // match branch raises no list notification from this class.
                CommonFunctionalities.AddToListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields1);
            }
        }

        /// <summary>
        /// Update Additional Details in error fields
        /// </summary>
        public void UpdateAdditionalErrorString(Object Sender, ErrorPanelFields errorPanelFields)
        {
            // Sender must be a DataElementModel or null: the explicit cast throws
            // InvalidCastException for any other type, while null passes the cast and skips both
            // loops.
            DataElementModel dataElementModel = (DataElementModel)Sender;
            if (dataElementModel != null)
            {
                // The additional string decides which single field is refreshed on each entry that
                // GetErrList returns for this element. A non-empty string goes into
                // AdditionalErrorString; a null or empty one instead resets Name from
                // GetParentName and leaves AdditionalErrorString as it was.
                string addString = dataElementModel.GetAdditionalString();
                if (!string.IsNullOrEmpty(addString))
                {
                    foreach (ErrorPanelFields errorPanelFields1 in _errclass.GetErrList(_listOfErrors, dataElementModel))
                    {
                        errorPanelFields1.AdditionalErrorString = addString;
                        CommonFunctionalities.UpdateAdditionalErrorStringUsingThread
                            (_listOfErrors, errorPanelFields1);
                    }
                }
                else
                {
                    foreach (ErrorPanelFields errorPanelFields1 in _errclass.GetErrList(_listOfErrors, dataElementModel))
                    {
                        errorPanelFields1.Name = dataElementModel.GetParentName();
                        CommonFunctionalities.UpdateAdditionalErrorStringUsingThread
                            (_listOfErrors, errorPanelFields1);
                    }
                }
            }
            // Raised even when Sender is null and nothing changed.
            NotifyOfPropertyChange("ListOfErrors");
        }

        /// <summary>
        /// Copy Child Error from one to another
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void CopyChildErrorToList(string fromClassObjectGuid, string fromChildClassObjectGuid, string toClassObjectName,
            string toClassObjectGuid, string toChildClassObjectGuid, object errObject, object errChildObject)
        {
            ErrorPanelFields errorPanelFields1;

            // For each entry under the source guid pair, a new entry is built under the target
            // guid pair; unlike AddErrorToList, no lookup for an existing target entry is made
            // first.
            foreach (ErrorPanelFields errorPanelFields in _errclass.GetErrList(_listOfErrors, fromClassObjectGuid, fromChildClassObjectGuid))
            {
                errorPanelFields1 = new ErrorPanelFields();

                errorPanelFields1.Element = errorPanelFields.Element;
                errorPanelFields1.Name = errorPanelFields.Name;
                // Only the two target guids and the two object references come from the arguments;
                // Element, Name, Field, Detail, radio data, AllFlag, control and column names and
                // AdditionalErrorString are taken from the source entry.
                errorPanelFields1.Guid = toClassObjectGuid;
                errorPanelFields1.ChildGuid = toChildClassObjectGuid;
                errorPanelFields1.Field = errorPanelFields.Field;
                errorPanelFields1.Detail = errorPanelFields.Detail;
                errorPanelFields1.RadioTypes = errorPanelFields.RadioTypes;
                errorPanelFields1.RadioType = errorPanelFields.RadioType;
                errorPanelFields1.AllFlag = errorPanelFields.AllFlag;
                // ErrChildObject and ErrObject are the target's objects, so RevalidateRailError
                // judges each copy by the target's HasError, not the source's.
                errorPanelFields1.ErrChildObject = errChildObject;
                errorPanelFields1.ControlName = errorPanelFields.ControlName;
                errorPanelFields1.GridColumnName = errorPanelFields.GridColumnName;
                errorPanelFields1.ErrObject = errObject;
                errorPanelFields1.AllFlag = errorPanelFields.AllFlag;
                errorPanelFields1.AdditionalErrorString = errorPanelFields.AdditionalErrorString;

                // Each copy that lands in _listOfErrors raises CollectionChanged, so
                // RevalidateRailError runs once per copied entry.
                CommonFunctionalities.AddToListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields1);
            }
        }
        /// <summary>
        /// Copy Error from fromClassObjectGuid to To Class Object
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void CopyErrorToList(string fromClassObjectGuid, string toClassObjectGuid, object toClassObject)
        {
            ErrorPanelFields errorPanelFields1;

            // Passes "" as the child guid to select the source entries, through a new
            // ErrClassOperation rather than the shared _errclass; which entries "" matches is
            // decided inside GetErrList.
            foreach (ErrorPanelFields errorPanelFields in new ErrClassOperation().GetErrList(_listOfErrors, fromClassObjectGuid, ""))
            {
                errorPanelFields1 = new ErrorPanelFields();

                errorPanelFields1.Element = errorPanelFields.Element;
                errorPanelFields1.Name = errorPanelFields.Name;
                errorPanelFields1.Guid = toClassObjectGuid;
                // The child guid is kept from the source, so child-level entries keep their child
                // key under the new object guid. ErrChildObject is not copied; whenever it is null
                // on a copy, RevalidateRailError judges that copy by ErrObject, which is
                // toClassObject.
                errorPanelFields1.ChildGuid = errorPanelFields.ChildGuid;
                errorPanelFields1.Field = errorPanelFields.Field;
                errorPanelFields1.Detail = errorPanelFields.Detail;
                errorPanelFields1.RadioTypes = errorPanelFields.RadioTypes;
                errorPanelFields1.RadioType = errorPanelFields.RadioType;
                errorPanelFields1.AllFlag = errorPanelFields.AllFlag;
                errorPanelFields1.ErrObject = toClassObject;
                errorPanelFields1.AllFlag = errorPanelFields.AllFlag;
                errorPanelFields1.GridColumnName = errorPanelFields.GridColumnName;
                errorPanelFields1.ControlName = errorPanelFields.ControlName;
                errorPanelFields1.AdditionalErrorString = errorPanelFields.AdditionalErrorString;

                CommonFunctionalities.AddToListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields1);
            }
        }
        /// <summary>
        /// Remove Error From List using Guid and child guid
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void RemoveErrorFromList(string fromClassObjectGuid, string childClassObjectGuid, string propertyName)
        {
            // Removes every entry that GetErrList selects for the guid, child guid and property
            // name, and each removal reruns RevalidateRailError through CollectionChanged. With no
            // match nothing is removed, but the notification below is still raised.
            foreach (ErrorPanelFields errorPanelFields in new ErrClassOperation()
                .GetErrList(_listOfErrors, fromClassObjectGuid, childClassObjectGuid, propertyName))
            {
                CommonFunctionalities.RemoveFromListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields);
            }

            NotifyOfPropertyChange("ListOfErrors");
        }
        /// <summary>
        /// Remove Error From List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void RemoveErrorFromList(string fromClassObjectGuid, string childClassObjectGuid)
        {
            // A wider selection than the overload above: every entry for the guid pair, whatever
            // its field.
            foreach (ErrorPanelFields errorPanelFields in new ErrClassOperation()
                .GetErrList(_listOfErrors, fromClassObjectGuid, childClassObjectGuid))
            {
                CommonFunctionalities.RemoveFromListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields);
            }

            NotifyOfPropertyChange("ListOfErrors");
        }
        /// <summary>
        /// Remove Error From List
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void RemoveErrorFromList(string fromClassObjectGuid)
        {
            // The widest selection: every entry for the object guid, whatever its child guid or
            // field.
            foreach (ErrorPanelFields errorPanelFields in new ErrClassOperation().GetErrList(_listOfErrors, fromClassObjectGuid))
            {
                CommonFunctionalities.RemoveFromListFromOtherThread<ErrorPanelFields>(_listOfErrors, errorPanelFields);
            }

            NotifyOfPropertyChange("ListOfErrors");
        }

        /// <summary>
        /// Remove the Error if the radio is removed from the Radio type List in Radio Title Bar
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void RemoveErrorFromListForRadio(string radioName)
        {
            // Matching entries stay in the list even when their radio list becomes empty; only the
            // name is removed and the string is recomputed. RefereshErrorList reads the panel's
            // RadioTypes, not this list, so the display string changes only if that collection
            // changed as well. No entry leaves the collection, so the flags are not rebuilt.
            foreach (ErrorPanelFields errorPanelFields in new ErrClassOperation().GetErrListForRadio(_listOfErrors, radioName))
            {
                errorPanelFields.RadioTypes.Remove(radioName);
                RefereshErrorList(errorPanelFields);              
            }

            NotifyOfPropertyChange("ListOfErrors");
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public void RefereshErrorList(ErrorPanelFields err)
        {
            // Builds err.RadioType as a comma-separated list of names taken from this panel's
            // RadioTypes, filtered by the entry's SupportedRadioTypes bit set; the entry's own
            // RadioTypes list is not consulted. The string starts empty, so when no name matches
            // the result is "".
            err.RadioType = "";
            // An entry whose set equals ErrorHandlingForRadios.All exactly shows "All" and skips
            // the per-radio test; any other value goes through the loop below.
            if (err.SupportedRadioTypes == ErrorHandlingForRadios.All)
            {
                err.RadioType = "All";
            }
            else
            {
                List<string> radioList = new List<string>();
                foreach (var rdios in RadioTypes)
                {
                    // Names with no key in _radioWithDescription, such as "All" when it has none,
                    // add nothing.
                    if (!_radioWithDescription.ContainsKey(rdios))
                        continue;
                    foreach (Radios rd in new List<Radios>(_radioWithDescription[rdios]))
                    {
                        // A radio counts only when every bit of its own mask is in the entry's
                        // set, that is, mask AND set equals mask. Mask 0110 with set 0111 gives
                        // 0110, a match; mask 1000 with set 0111 gives 0000, no match. One
                        // matching radio under a name is enough to list that name.
                        if ((ErrorHandleHelper.SupportedRadioTypes[rd] & err.SupportedRadioTypes) == ErrorHandleHelper.SupportedRadioTypes[rd])
                        {                          
                                // Keeps each name once even when several of its radios match.
                                if (!radioList.Contains(rdios))
                                    radioList.Add(rdios);
                        }
                    }

                }
                // With RadioTypes ["All","A","B","C"], where radios under A and C match, the
                // result is "A,C", in RadioTypes order.
                err.RadioType = string.Join(",", radioList);
            }

        }

        /// <summary>
        /// Update New Name
        /// </summary>
        public void UpdateName(string classObjectGuid, string classObjectName)
        {
            // Renames every entry of the object across all its child guids and fields; this class
            // raises no change notification here and leaves the flags untouched.
            foreach (ErrorPanelFields errorPanelFields1 in _errclass.GetErrList(_listOfErrors, classObjectGuid))
            {
                errorPanelFields1.Name = classObjectName;
            }
        }

        public void UpdateESK(string classObjectGuid, bool eSKSecured)
        {
            // Sets the ESK flag on every entry of the object without touching Detail, so the ESK
            // text check in AddErrorToList compares against whatever Detail already holds.
            foreach (ErrorPanelFields errorPanelFields1 in _errclass.GetErrList(_listOfErrors, classObjectGuid))
            {
                errorPanelFields1.ESKSecuredError = eSKSecured;
            }

        }

        /// <summary>
        /// Replace text in the detail of the matching errors
        /// </summary>
        public void UpdateDetail(string classObjectGuid, string classChildObjectGuid, string oldAddString, string newAddString)
        {
            // Works on every entry for the guid pair, across all its fields.
            foreach (ErrorPanelFields errorPanelFields1 in _errclass.GetErrList(_listOfErrors, classObjectGuid, classChildObjectGuid))
            {
                // string.Replace is ordinal and case-sensitive and replaces every occurrence:
                // "Zone A bad, Zone A" with old "Zone A" and new "Zone B" becomes "Zone B bad,
                // Zone B". A null newAddString deletes the matches; a null Detail or a null or
                // empty oldAddString throws.
                string detail = errorPanelFields1.Detail.Replace(oldAddString, newAddString);
                errorPanelFields1.Detail = detail;                
            }
        }

        /// <summary>
        /// Add the radio to the errors that apply to all radios
        /// </summary>
        public void AddRadioToErrors(string radioName)
        {
            // Only entries whose AllFlag is true receive the radio, under the same "All" guard as
            // AddErrorToList. Each such entry is refreshed even when its list did not change.
            bool _AllFlag = true;
            // Walks the live list directly; the loop only edits entries and never adds or removes
            // any, so the enumeration stays valid.
            foreach (ErrorPanelFields errorPanelFields1 in _listOfErrors)
            {
                if (errorPanelFields1.AllFlag == _AllFlag)
                {
                    if (!errorPanelFields1._radioTypes.Contains(radioName) && !errorPanelFields1._radioTypes.Contains("All"))
                    {
                        errorPanelFields1._radioTypes.Add(radioName);
                    }
                    RefereshErrorList(errorPanelFields1);
                }
            }
        }

        #endregion

        #region "Boolean Methods"
        /// <summary>
        /// Has Personality Errors
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPersonalityErrors
        {
            get
            {
                // True whenever the list holds any entry, without the HasError test that
                // RevalidateRailError applies; one entry whose ErrObject reports no error makes
                // this true while that entry's section flag stays false. The value is computed on
                // every read.
                if (_listOfErrors.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Group flag: true after a pass that found any options-section entry with an active error,
        /// such as "Timer Options" or "Portable Radio Knob Options".
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasOptionsErrors
        {
            get
            {
                return hasOptionsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasAccDeviceOptsErrors
        {
            get
            {
                return hasAccDeviceOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasMandownOptsErrors
        {
            get
            {
                return hasMandownOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasGPSSettingsOptsErrors
        {
            get
            {
                return hasGPSSettingsOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgrammbleStatusIconsptsErrors
        {
            get
            {
                return hasProgrammbleStatusIconsptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgrammbleMenuOptsErrors
        {
            get
            {
                return hasProgrammbleMenuOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgrammableSwitchesOptsErrors
        {
            get
            {
                return hasProgrammableSwitchesOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEDataConfigsErrors
        {
            get
            {
                return hasEDataConfigsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasGeneralOptsErrors
        {
            get
            {
                return hasGeneralOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25OTAROptsErrors
        {
            get
            {
                return hasP25OTAROptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25VROptsErrors
        {
            get
            {
                return hasP25VROptsErrors;
            }
        }

        /// <summary>
        /// Set by "P25 Wide Area Network" entries, which raise hasListsErrors as their group flag
        /// rather than hasOptionsErrors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25WANErrors
        {
            get
            {
                return hasP25WANErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPortableRadioOptsErrors
        {
            get
            {
                return hasPortableRadioOptsErrors;
            }
        }

        /// <summary>
        /// Its branch sits in the same else-if chain as the sets entries, but it raises
        /// hasOptionsErrors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPortableRadioKnobOptsErrors
        {
            get
            {
                return hasPortableRadioKnobOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPowerUpOptsErrors
        {
            get
            {
                return hasPowerUpOptsErrors;
            }
        }

        /// <summary>
        /// The property name differs from its field; the notification in RevalidateRailError uses
        /// the property name, which bindings depend on.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasDigitalVoiceOptsErrors
        {
            get
            {
                return hasDigitalVoiceOptionsErrors;
            }
        }

        /// <summary>
        /// As with the digital voice getter above, the notification string must match this property
        /// name, not the field name.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasBluetoothSettingsOptsErrors
        {
            get
            {
                return hasBluetoothSettingsOptionsErrors;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasDataOptsErrors
        {
            get
            {
                return hasDataOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasDesktopOptsErrors
        {
            get
            {
                return hasDesktopOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasScanOptsErrors
        {
            get
            {
                return hasScanOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSystemScanOptsErrors
        {
            get
            {
                return hasSystemScanOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProScanOptErrors
        {
            get
            {
                return hasProScanOptErrors;
            }
        }  

        /// <summary>
        /// Returns hasProgmOptErrors; the notification string is "HasProgmOptsErrors", matching
        /// this property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgmOptsErrors
        {
            get
            {
                return hasProgmOptErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgmPhonOptsErrors
        {
            get
            {
                return hasProgmPhonOptsErrors;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasProgmIndOptsErrors
        {
            get
            {
                return hasProgmIndOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasRadioTextLinkMessagesErrors
        {
            get
            {
                return hasRadioTextLinkMessagesErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasType99Errors
        {
            get
            {
                return hasType99Errors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasTimerOptsErrors
        {
            get
            {
                return hasTimerOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSignalingOptsErrors
        {
            get
            {
                return hasSignalingOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSirenAndLightsOptsErrors
        {
            get
            {
                return hasSirenAndLightsOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasNetworkOptsErrors
        {
            get
            {
                return hasNetworkOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasMacrokeysOptsErrors
        {
            get
            {
                return hasMacrokeysOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasAudioSettingsOptsErrors
        {
            get
            {
                return hasAudioSettingsOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasExternalIOOptsErrors
        {
            get
            {
                return hasExternalIOOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasExternalSpeakerOptsErrors
        {
            get
            {
                return hasExternalSpeakerOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPortableRadioKeyPadsErrors
        {
            get
            {
                return hasPortableRadioKeyPadsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasRouterOptsErrors
        {
            get
            {
                return hasRouterOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasAPNOptsErrors
        {
            get
            {
                return hasAPNOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasWlanOptsErrors
        {
            get
            {
                return hasWlanOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasVRMobileOptsErrors
        {
            get
            {
                return hasVRMobileOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasDisplaySettingsOptsErrors
        {
            get
            {
                return hasDisplaySettingsOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasClockSettingsOptsErrors
        {
            get
            {
                return hasClockSettingsOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasStatusMessageOptsErrors
        {
            get
            {
                return hasStatusMessageOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasStealthModeOptsErrors
        {
            get
            {
                return hasStealthModeOptsErrors;
            }
        }

        /// <summary>
        /// Group flag for sets: trunked, conventional and P25 conventional frequency, IDEN, P25,
        /// EDACS and EDACS IP group, phone call and individual call entries.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSetsErrors
        {
            get
            {
                return hasSetsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasTFSErrors
        {
            get
            {
                return hasTFSErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasCFSErrors
        {
            get
            {
                return hasCFSErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25CFSErrors
        {
            get
            {
                return hasP25CFSErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasIDENErrors
        {
            get
            {
                return hasIDENErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25GroupSetErrors
        {
            get
            {
                return hasP25GroupSetErrors;
            }
        }

        /// <summary>
        /// Group flag for systems: raised by each system element and also by "Personality", which
        /// has no flag of its own.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSystemsErrors
        {
            get
            {
                return hasSystemsErrors;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasZonesErrors
        {
            get
            {
                return hasZonesErrors;
            }
        }

        /// <summary>
        /// Set by both "CustomScan" and "CustomScan Channel" entries, which also raise
        /// hasOptionsErrors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasCustomScanErrors
        {
            get
            {
                return hasCustomScanErrors;
            }
        }      

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasConventionalErrors
        {
            get
            {
                return hasConventionalErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasBeOnErrors
        {
            get
            {
                return hasBeOnErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasMCPTTErrors
        {
            get
            {
                return hasMCPTTErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25ConventionalErrors
        {
            get
            {
                return hasP25ConventionalErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasP25TrunkedErrors
        {
            get
            {
                return hasP25TrunkedErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasPCSErrors
        {
            get
            {
                return hasPCSErrors;
            }
        }

        /// <summary>
        /// Its element name is compared against the translated text of IndividualCallSetGridView,
        /// so the match follows the current language, while every other element name is a fixed
        /// string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasICSErrors
        {
            get
            {
                return hasICSErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSupervisoryOptsErrors
        {
            get
            {
                return hasSupervisoryOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasKeyNamesListOptsErrors
        {
            get
            {
                return hasKeyNamesListOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasConvEmerHomeChanOptsErrors
        {
            get
            {
                return hasConvEmerHomeChanOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasToneEncodeOptionsErrors
        {
            get
            {
                return hasToneEncodeOptionsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasVoiceAnnunciationErrors
        {
            get
            {
                return hasVoiceAnnunciationErrors;
            }
        }

        /// <summary>
        /// Shared by the portable and mobile programmable buttons entries.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEclipseProgBtnOptsErrors
        {
            get
            {
                return hasEclipseProgBtnOptsErrors;
            }
        }

        /// <summary>
        /// Stored flag with no change notification, so a bound view does not learn of a new value
        /// from this setter.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool IsGlobalSets
        {
            get
            {
                return _isGlobalSets;
            }

            set
            {
                _isGlobalSets = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEDACSGroupSetErrors
        {
            get
            {
                return hasEDACSGroupSetErrors;
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEDACSIPSystemErrors
        {
            get
            {
                return hasEDACSIPSystemErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEDACSSystemErrors
        {
            get
            {
                return hasEDACSSystemErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEDACSIPGroupSetErrors
        {
            get
            {
                return hasEDACSIPGroupSetErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSystemGroupOptsErrors
        {
            get
            {
                return hasSystemGroupOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasDTMFOptionsErrors
        {
            get
            {
                return hasDTMFOptionsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasAlertOptsErrors
        {
            get
            {
                return hasAlertOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasAnalogVehicularOptsErrors
        {
            get
            {
                return hasAnalogVehicularOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasNetworkOptionsErrors
        {
            get
            {
                return hasNetworkOptionsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasKeypadOptsErrors
        {
            get
            {
                return hasKeypadOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasXLPOptionsErrors
        {
            get
            {
                return hasXLPOptionsErrors;
            }
        }

        /// <summary>
        /// Stored flag with no change notification, like IsGlobalSets.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool IsUserProfile
        {
            get
            {
                return _isUserProfile;
            }

            set
            {
                _isUserProfile = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasUserProfileErrors
        {
            get
            {
                // Like HasPersonalityErrors, true for any non-empty list, whatever the entries'
                // Element or HasError.
                if (_listOfErrors.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Member of the lists group; raises hasListsErrors alongside.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSiteListOptsErrors
        {
            get
            {
                return hasSiteListOptsErrors;
            }
        }

        /// <summary>
        /// Rebuilds all section flags from the current list in three steps: clear, scan, notify.
        /// For example, a "Trunked Frequency" entry whose ErrObject reports an error and whose
        /// ErrChildObject is null sets hasTFSErrors and hasSetsErrors, while a "Zones" entry whose
        /// ErrChildObject reports no error is skipped and leaves hasZonesErrors false.
        /// </summary>
        public void RevalidateRailError()
        {
            // Every flag is cleared first, so a section whose last error was removed reads false
            // after this pass; a flag not reset here would keep an earlier true value.
            hasOptionsErrors = false;
            hasAccDeviceOptsErrors = false;
            hasMandownOptsErrors = false;
            hasProgrammbleStatusIconsptsErrors = false;
            hasProgrammbleMenuOptsErrors = false;
            hasP25OTAROptsErrors = false;
            hasP25VROptsErrors = false;
            hasP25WANErrors = false;
            hasEDataConfigsErrors = false;
            hasPortableRadioOptsErrors = false;
            hasPowerUpOptsErrors = false;
            hasScanOptsErrors = false;
            hasDataOptsErrors = false;
            hasDesktopOptsErrors = false;
            hasGeneralOptsErrors = false;
            hasSystemScanOptsErrors = false;
            hasProScanOptErrors = false;      
            hasProgmOptErrors = false;
            hasType99Errors = false;
            hasPortableRadioKnobOptsErrors = false;
            hasTimerOptsErrors = false;
            hasSignalingOptsErrors = false;
            hasSirenAndLightsOptsErrors = false;
            hasNetworkOptsErrors = false;
            hasMacrokeysOptsErrors = false;
            hasAudioSettingsOptsErrors = false;
            hasExternalIOOptsErrors = false;
            hasExternalSpeakerOptsErrors = false;
            hasPortableRadioKeyPadsErrors = false;
            hasWlanOptsErrors = false;
            hasVRMobileOptsErrors = false;
            hasRouterOptsErrors = false;
            hasAPNOptsErrors = false;
            hasClockSettingsOptsErrors = false;
            hasDisplaySettingsOptsErrors = false;
            hasStatusMessageOptsErrors = false;


            hasSetsErrors = false;
            hasTFSErrors = false;
            hasCFSErrors = false;
            hasP25CFSErrors = false;
            hasIDENErrors = false;
            hasP25GroupSetErrors = false;
            hasSystemsErrors = false;
            hasZonesErrors = false;
            hasCustomScanErrors = false;         
            hasConventionalErrors = false;
            hasBeOnErrors = false;
            hasMCPTTErrors = false;
            hasP25ConventionalErrors = false;
            hasP25TrunkedErrors = false;
            hasPCSErrors = false;
            hasICSErrors = false;
            hasSupervisoryOptsErrors = false;
            hasKeyNamesListOptsErrors = false;
            hasConvEmerHomeChanOptsErrors = false;
            hasRadioTextLinkMessagesErrors = false;
            hasToneEncodeOptionsErrors = false;
            hasVoiceAnnunciationErrors = false;
            hasDigitalVoiceOptionsErrors = false;
            hasBluetoothSettingsOptionsErrors = false;
            hasEclipseProgBtnOptsErrors = false;
            hasProgrammableSwitchesOptsErrors = false;
            hasProgmPhonOptsErrors = false;
            hasProgmIndOptsErrors = false;
            hasEDACSGroupSetErrors = false;
            hasEDACSIPSystemErrors = false;
            hasEDACSSystemErrors = false;
            hasEDACSIPGroupSetErrors = false;
            hasSystemGroupOptsErrors = false;
            hasDTMFOptionsErrors = false;
            hasAlertOptsErrors = false;
            hasAnalogVehicularOptsErrors = false;
            hasNetworkOptionsErrors = false;
            hasKeypadOptsErrors = false;
            hasXLPOptionsErrors = false;
            hasUserProfileErrors = false;
            hasGPSSettingsOptsErrors = false;
            hasSiteListOptsErrors = false;
            hasUserAliasListErrors = false;
            hasListsErrors = false;

            hasECheckInTimerErrors = false;
            hasHazardModeOptsErrors = false;
            hasSelfCheckOptsErrors = false;
            hasIncidentCommandOptsErrors = false;
            hasEventLoggingOptsErrors = false;
            hasVideoSettingOptsErrors = false;
            hasZoneGrpKeyOptsErrros = false;

            string elementName;
            // Reads the live list and does not change it during the loop.
            foreach (ErrorPanelFields errPanelFields in _listOfErrors)
            {
                elementName = errPanelFields.Element;

                // An entry is skipped when its child object exists and reports no error, or when
                // it has no child object but has an error object that reports no error. An entry
                // with neither object is always counted. The casts throw InvalidCastException if
                // either object is not a DataElementModel.
                if (((errPanelFields.ErrChildObject != null) &&
                    !((DataElementModel)(errPanelFields.ErrChildObject)).HasError) ||
                    ((errPanelFields.ErrChildObject == null) &&
                     ((errPanelFields.ErrObject != null) &&
                      (!((DataElementModel)(errPanelFields.ErrObject)).HasError))))
                {
                    continue;
                }

                // Element names are compared exactly, so case matters and an unknown name sets
                // nothing. The names are distinct, so each entry matches at most one branch even
                // though the checks are split across several if statements.
                if (elementName == "Zones") { hasZonesErrors = true; }
                // System entries set both their own flag and hasSystemsErrors.
                if (elementName == "BeOn System") { hasBeOnErrors = true; hasSystemsErrors = true; }
                if (elementName == "MCPTT System") { hasMCPTTErrors = true; hasSystemsErrors = true; }
                if (elementName == "Conventional System") { hasConventionalErrors = true; hasSystemsErrors = true; }
                if (elementName == "P25 Conventional System")
                    { hasP25ConventionalErrors = true; hasSystemsErrors = true; }
                // "Personality" only raises hasSystemsErrors, because it has no section flag of
                // its own.
                if (elementName == "P25 Trunked System")
                    { hasP25TrunkedErrors = true; hasSystemsErrors = true; }
                else if (elementName == "Personality") { hasSystemsErrors = true; }
                if (elementName == "EDACSIP System")
                    { hasEDACSIPSystemErrors = true; hasSystemsErrors = true; }
                // One else-if chain starts here. Frequency, group, IDEN, phone call and individual
                // call names raise hasSetsErrors; option names raise hasOptionsErrors; "P25 Wide
                // Area Network", "Site List" and "User Alias List" raise hasListsErrors; "User
                // Profile" raises only its own flag.
                if (elementName == "EDACS System") { hasEDACSSystemErrors = true; hasSystemsErrors = true; }
                else if (elementName == "Trunked Frequency")
                    { hasTFSErrors = true; hasSetsErrors = true; }
                else if (elementName == "Conventional Frequency")
                    { hasCFSErrors = true; hasSetsErrors = true; }
                else if (elementName == "Portable Radio Knob Options")
                    { hasPortableRadioKnobOptsErrors = true;hasOptionsErrors = true;}
                else if (elementName == "P25 Conventional Frequency")
                    { hasP25CFSErrors = true; hasSetsErrors = true; }
                else if (elementName == "Default Channel IDEN")
                    { hasIDENErrors = true; hasSetsErrors = true; }
                else if (elementName == "P25 Group")
                    { hasP25GroupSetErrors = true; hasSetsErrors = true; }
                else if (elementName == "Phone Call")
                    { hasPCSErrors = true; hasSetsErrors = true; }
                else if (elementName == RPM2_Utilities.Translator.Translate.Translate("IndividualCallSetGridView").ToString())
                    { hasICSErrors = true; hasSetsErrors = true; }
                else if (elementName == "EDACS Group")
                    { hasEDACSGroupSetErrors = true; hasSetsErrors = true; }
                else if (elementName == "EDACS IP Group")
                    { hasEDACSIPGroupSetErrors = true; hasSetsErrors = true; }

                else if (elementName == "Accessory Device Options")
                    { hasAccDeviceOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Analog Vehicular Repeater / Ignition Options")
                    { hasAnalogVehicularOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Programmable Status Icons Options")
                    { hasProgrammbleStatusIconsptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Programmable Menu Options")
                    { hasProgrammbleMenuOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Digital Voice Options")
                    { hasDigitalVoiceOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Alert Options")
                    { hasAlertOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "DTMF Options")
                    { hasDTMFOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Bluetooth Settings")
                    { hasBluetoothSettingsOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "General Options")
                    { hasGeneralOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "P25 OTAR Options")
                    { hasP25OTAROptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "P25VROptions")
                    { hasP25VROptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "P25 Wide Area Network")
                    { hasP25WANErrors = true; hasListsErrors = true; }
                else if (elementName == "Encrypted Data Configuration")
                    { hasEDataConfigsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Portable Radio Options")
                    { hasPortableRadioOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Power Up Options")
                    { hasPowerUpOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Type 99 Decode")
                    { hasType99Errors = true; hasOptionsErrors = true; }
                else if (elementName == "Timer Options")
                    { hasTimerOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "System Group Key Options")
                    { hasSystemGroupOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Signaling Options")
                    { hasSignalingOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Siren And Lights Options")
                    { hasSirenAndLightsOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Network Configuration")
                    { hasNetworkOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "MACRO Keys")
                    { hasMacrokeysOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Audio Settings")
                    { hasAudioSettingsOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "External IO Options")
                    { hasExternalIOOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "External Speaker Options")
                    { hasExternalSpeakerOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Portable Radio Keypad Options")
                    { hasPortableRadioKeyPadsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "DisplaySettings Options")
                    { hasDisplaySettingsOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Clock Settings")
                    { hasClockSettingsOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "CustomScan" || elementName == "CustomScan Channel")
                    { hasCustomScanErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Status/Message Options")
                    { hasStatusMessageOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Data Options")
                    { hasDataOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Desktop Options")
                    { hasDesktopOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Scan Options")
                    { hasScanOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Conventional Emergency/Home Channel Options")
                    { hasConvEmerHomeChanOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Supervisory Options")
                    { hasSupervisoryOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Network Options")
                    { hasNetworkOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Key Names List Options")
                    { hasKeyNamesListOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Keypad Options")
                    { hasKeypadOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "GPS Settings Options")
                    { hasGPSSettingsOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "System Scan Options")
                    { hasSystemScanOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "ProScan Options")
                    { hasProScanOptErrors = true; hasOptionsErrors = true; }
                
                else if (elementName == "Programmable Options")
                    { hasProgmOptErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Programmable Individual Call Options")
                    { hasProgmIndOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Programmable Phone Call Options")
                    { hasProgmPhonOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Radio TextLink Messages")
                    { hasRadioTextLinkMessagesErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Tone Encode Options")
                    { hasToneEncodeOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Voice Annunciation Settings")
                    { hasVoiceAnnunciationErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Portable Programmable Buttons Options" ||
                    elementName == "Mobile Programmable Buttons Options")
                    { hasEclipseProgBtnOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Programmable Switches")
                    { hasProgrammableSwitchesOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Wireless LAN Configuration")
                    { hasWlanOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "VR Mobile Options")
                    { hasVRMobileOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "APN")
                    { hasAPNOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Router Configuration")
                    { hasRouterOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Mandown Options")
                    { hasMandownOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "XL-Radio Option")
                    { hasXLPOptionsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "User Profile")
                    { hasUserProfileErrors = true; }
                else if (elementName == "Site List")
                    { hasSiteListOptsErrors = true; hasListsErrors = true; }
                else if (elementName == "User Alias List")
                    { hasUserAliasListErrors = true; hasListsErrors = true; }
                else if (elementName == "Emergency Check-In Timer Option")
                    { hasECheckInTimerErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Hazard Mode Options")
                    { hasHazardModeOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Self Check Options")
                    { hasSelfCheckOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Incident Command Options")
                    { hasIncidentCommandOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Event Logging")
                    { hasEventLoggingOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Video Settings")
                    { hasVideoSettingOptsErrors = true; hasOptionsErrors = true; }
                else if (elementName == "Zone/Group Keys")
                    { hasZoneGrpKeyOptsErrros = true; hasOptionsErrors = true; }
            }
            // The notifications are raised after the loop, so views see only the final state of
            // each flag. Caliburn.Micro takes the property names as strings, so renaming a
            // property without renaming its string here stops its binding from updating.
            NotifyOfPropertyChange("HasOptionsErrors");
            NotifyOfPropertyChange("HasAccDeviceOptsErrors");
            NotifyOfPropertyChange("HasProgrammbleStatusIconsptsErrors");
            NotifyOfPropertyChange("HasProgrammbleMenuOptsErrors");
            NotifyOfPropertyChange("HasP25OTAROptsErrors");
            NotifyOfPropertyChange("HasP25VROptsErrors");
            NotifyOfPropertyChange("HasP25WANErrors");
            NotifyOfPropertyChange("HasPortableRadioOptsErrors");
            NotifyOfPropertyChange("HasPowerUpOptsErrors");
            NotifyOfPropertyChange("HasDigitalVoiceOptsErrors");
            NotifyOfPropertyChange("HasDataOptsErrors");
            NotifyOfPropertyChange("HasDesktopOptsErrors");
            NotifyOfPropertyChange("HasScanOptsErrors");
            NotifyOfPropertyChange("HasSystemScanOptsErrors");
            NotifyOfPropertyChange("HasProScanOptErrors");
            NotifyOfPropertyChange("HasType99Errors");
            NotifyOfPropertyChange("HasTimerOptsErrors");
            NotifyOfPropertyChange("HasSignalingOptsErrors");
            NotifyOfPropertyChange("HasSirenAndLightsOptsErrors");
            NotifyOfPropertyChange("HasNetworkOptsErrors");
            NotifyOfPropertyChange("HasMacrokeysOptsErrors");
            NotifyOfPropertyChange("HasAudioSettingsOptsErrors");
            NotifyOfPropertyChange("HasExternalIOOptsErrors");
            NotifyOfPropertyChange("HasExternalSpeakerOptsErrors");
            NotifyOfPropertyChange("HasPortableRadioKeyPadsErrors");
            NotifyOfPropertyChange("HasWlanOptsErrors");
            NotifyOfPropertyChange("HasVRMobileOptsErrors");
            NotifyOfPropertyChange("HasRouterOptsErrors");
            NotifyOfPropertyChange("HasAPNOptsErrors");
            NotifyOfPropertyChange("HasDisplaySettingsOptsErrors");
            NotifyOfPropertyChange("HasClockSettingsOptsErrors");
            NotifyOfPropertyChange("HasCustomScanErrors");
            NotifyOfPropertyChange("HasStatusMessageOptsErrors");
            NotifyOfPropertyChange("HasStealthModeOptsErrors");
            NotifyOfPropertyChange("HasSiteListOptsErrors");
            NotifyOfPropertyChange("HasUserAliasListErrors");
            NotifyOfPropertyChange("HasSetsErrors");
            NotifyOfPropertyChange("HasTFSErrors");
            NotifyOfPropertyChange("HasCFSErrors");
            NotifyOfPropertyChange("HasP25CFSErrors");
            NotifyOfPropertyChange("HasIDENErrors");
            NotifyOfPropertyChange("HasP25GroupSetErrors");
            NotifyOfPropertyChange("HasSystemsErrors");
            NotifyOfPropertyChange("HasZonesErrors");
            NotifyOfPropertyChange("HasConventionalErrors");
            NotifyOfPropertyChange("HasBeOnErrors");
            NotifyOfPropertyChange("HasMCPTTErrors");
            NotifyOfPropertyChange("HasP25ConventionalErrors");
            NotifyOfPropertyChange("HasP25TrunkedErrors");
            NotifyOfPropertyChange("HasPCSErrors");
            NotifyOfPropertyChange("HasICSErrors");
            NotifyOfPropertyChange("HasConvEmerHomeChanOptsErrors");
            NotifyOfPropertyChange("HasSupervisoryOptsErrors");
            NotifyOfPropertyChange("HasKeyNamesListOptsErrors");
            NotifyOfPropertyChange("HasRadioTextLinkMessagesErrors");
            NotifyOfPropertyChange("HasToneEncodeOptionsErrors");
            NotifyOfPropertyChange("HasProgmOptsErrors");
            NotifyOfPropertyChange("HasProgmPhonOptsErrors");
            NotifyOfPropertyChange("HasProgmIndOptsErrors");
            NotifyOfPropertyChange("HasVoiceAnnunciationErrors");
            NotifyOfPropertyChange("HasGeneralOptsErrors");
            NotifyOfPropertyChange("HasBluetoothSettingsOptsErrors");
            NotifyOfPropertyChange("HasEclipseProgBtnOptsErrors");
            NotifyOfPropertyChange("HasProgrammableSwitchesOptsErrors");
            NotifyOfPropertyChange("HasEDACSGroupSetErrors");
            NotifyOfPropertyChange("HasEDACSIPGroupSetErrors");
            NotifyOfPropertyChange("HasEDACSSystemErrors");
            NotifyOfPropertyChange("HasEDACSIPSystemErrors");
            NotifyOfPropertyChange("HasEDataConfigsErrors");
            NotifyOfPropertyChange("HasSystemGroupOptsErrors");
            NotifyOfPropertyChange("HasPortableRadioKnobOptsErrors");
            NotifyOfPropertyChange("HasDTMFOptionsErrors");
            NotifyOfPropertyChange("HasAlertOptsErrors");
            NotifyOfPropertyChange("HasAnalogVehicularOptsErrors");
            NotifyOfPropertyChange("HasNetworkOptionsErrors");
            NotifyOfPropertyChange("HasKeypadOptsErrors");
            NotifyOfPropertyChange("HasGPSSettingsOptsErrors");
            NotifyOfPropertyChange("HasMandownOptsErrors");
            NotifyOfPropertyChange("HasXLPOptionsErrors");
            NotifyOfPropertyChange("HasUserProfileErrors");
            NotifyOfPropertyChange("HasListsErrors");
            NotifyOfPropertyChange("HasECheckInTimerErrors");
            NotifyOfPropertyChange("HasHazardModeOptsErrors");
            NotifyOfPropertyChange("HasSelfCheckOptsErrors");
            NotifyOfPropertyChange("HasIncidentCommandOptsErrors");
            NotifyOfPropertyChange("HasEventLoggingOptsErrors");
            NotifyOfPropertyChange("HasVideoSettingOptsErrors");
            NotifyOfPropertyChange("HasZoneGrpKeyOptsErrros");
        }

        /// <summary>
        /// Member of the lists group together with the site list and P25 wide area network flags.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasUserAliasListErrors
        {
            get
            {
                return hasUserAliasListErrors;
            }
        }

        /// <summary>
        /// Group flag for lists, raised by "P25 Wide Area Network", "Site List" and "User Alias
        /// List" entries.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasListsErrors
        {
            get
            {
                return hasListsErrors;
            }
        }

        /// <summary>
        /// This getter and the ones below return flags from the last RevalidateRailError pass; each
        /// of their sections also raises hasOptionsErrors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasECheckInTimerErrors
        {
            get
            {
                return hasECheckInTimerErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasHazardModeOptsErrors
        {
            get
            {
                return hasHazardModeOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasSelfCheckOptsErrors
        {
            get
            {
                return hasSelfCheckOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasIncidentCommandOptsErrors
        {
            get
            {
                return hasIncidentCommandOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasEventLoggingOptsErrors
        {
            get
            {
                return hasEventLoggingOptsErrors;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasVideoSettingOptsErrors
        {
            get
            {
                return hasVideoSettingOptsErrors;
            }
        }

        /// <summary>
        /// The property name "HasZoneGrpKeyOptsErrros" must stay identical to the string notified
        /// in RevalidateRailError for bindings to update.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool HasZoneGrpKeyOptsErrros
        {
            get
            {
                return hasZoneGrpKeyOptsErrros;
            }
        }
        #endregion
    }

}
