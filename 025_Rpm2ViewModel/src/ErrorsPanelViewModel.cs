/*
 * Backs an error panel: it exposes the error list, radio-type choices, selected radio and error
 * count of a HandleErrorsPanelList it holds, and turns a click on an error row into navigation to
 * the page that holds the faulty value. Most properties forward to the held handler and fall back
 * to empty values when no handler is set. A click enters OpenClickPage, which picks a path by the
 * handler's global-sets or user-profile mode. If the personality's radio type differs from the one
 * the error applies to, it asks through ChangeRadioInRail to switch radios, and then calls
 * LaunchPage. LaunchPage matches the error's element text to a page, publishes that page's
 * ViewModelEnum on the handler's event aggregator, and works out a row index, a control name and
 * sometimes a grid name. It hands these to RPMFocusManager for the active page, and sets
 * GlobalViewModel.IsFromErrorPanelClick and CommonFunctionalities.IsFromErrorPanel while that
 * happens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RPM2_Utilities;
using Caliburn.Micro;
using System.Windows;
using System.Yaml.Serialization;
using System.Windows.Threading;
using System.Threading;
using System.ComponentModel.Composition;
using RPM2_Model;
using System.Text.RegularExpressions;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel For Error Panel.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    [Export(typeof(ErrorsPanelViewModel))]
    public class ErrorsPanelViewModel : ViewModelBase
    {
        #region Variables
        #region Serializable
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string _personalityName = null;

        /// <summary>
        /// Holds the Children errorpanel handler for each radio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public HandleErrorsPanelList _handleErrorPanelList = null;

        /// <summary>
        /// holds the radio name
        /// </summary>      
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string oldValue;

        /// <summary>
        /// Holds the count of total number of errors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string _errorCount = null;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool isEnable;

        #endregion
        /// <summary>
        /// Local pin state that ErrorPannelIsPinned reads only when no personality model is
        /// current. The setter writes it even when a model exists, so it still holds the last
        /// pinned value if the current model later becomes null.
        /// </summary>
        private bool _ErrorPannelIsPinned;
        #endregion
        /// <summary>
        /// Raised by the ErrorCount setter on every assignment, including when the new string
        /// equals the old one, so listeners must tolerate repeated notifications.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler IsCountChanged;
        /// <summary>
        /// Raises IsCountChanged with this view model as sender and null event args, so subscribers
        /// must not read the args.
        /// </summary>
        protected virtual void OnIsCountChanged ()
        {
            // The delegate is copied into a local before the null check, so a subscriber removed
            // between the check and the call cannot cause a null invocation.
            var handler = IsCountChanged;
            if ( handler != null ) handler ( this, null ); // fire!
        }
        /// <summary>
        /// Raised through ValidateRadio in this class. Unlike IsCountChanged, it passes a new
        /// EventArgs instance rather than null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler RadioTypeChanged;
        protected virtual void OnRadioTypeChanged ()
        {
            // Same local-copy pattern as OnIsCountChanged, for the same reason.
            var handler = RadioTypeChanged;

            if ( handler != null )
                handler ( this , new EventArgs () ); // fire!
        }

        #region Properties
        /// <summary>
        /// Read-only view of the held handler. Both branches give the field's own value, so this
        /// returns null when no handler has been set.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public HandleErrorsPanelList HandleErrorsPanelListObj
        {
            get
            {
                var r = _handleErrorPanelList;
                if ( r != null )
                    return r;
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// Plain accessor pair over the same field as HandleErrorsPanelListObj. Setting a new
        /// handler raises no property-change notification here, so views bound to ListOfErrors,
        /// RadioTypes or SelectedRadioType are not told by this class that their source changed.
        /// </summary>
        public HandleErrorsPanelList GetHandleErrorsPanelList ()
        {
            return _handleErrorPanelList;
        }

        public void SetHandleErrorsPanelList ( HandleErrorsPanelList val )
        {
            _handleErrorPanelList = val;
        }

        /// <summary>
        /// Forwards to the handler's collection, so edits made through this property, as in
        /// RemoveUnreferencedObject, change the handler's own list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ErrorPanelFields> ListOfErrors
        {
            get
            {
                var r =  _handleErrorPanelList;
                if ( r != null )
                    return r.ListOfErrors;
                else
                {
                    // With no handler, a new empty collection is built on every read, so anything
                    // added to it is lost and two reads never return the same instance.
                    return new ObservableCollection<ErrorPanelFields>();
                };
            }

        }
        /// <summary>
        /// A list of Radio Types in the personality.  Binding to the Error Panel's combobox
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> RadioTypes
        {
            // Same fallback as ListOfErrors: the handler's list of radio types, or a fresh empty
            // collection on each read when no handler is set.
            get { var r = _handleErrorPanelList; if (r != null) return r.RadioTypes; else { return new ObservableCollection<string>();} }
        }
        
        /// <summary>
        /// The currently selected radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedRadioType
        {
            get
            {
                var r = _handleErrorPanelList;
                if ( r != null )
                    return r.SelectedRadioType;
                else
                {
                    // Empty string rather than null when no handler is set, so bindings and string
                    // comparisons on the selection do not meet a null.
                    return "";
                }
            }
            // Unlike the getter, the setter has no null check, so a handler must be set before
            // assigning. The steps run in order: keep the previous selection, store the new one,
            // notify the view, then revalidate rail errors against the new radio.
            set
            {
                // oldValue keeps the radio selected before this change. For example, switching
                // from radio A to radio B leaves oldValue at A and the handler's selection at B.
                oldValue = _handleErrorPanelList.SelectedRadioType;
                _handleErrorPanelList.SelectedRadioType = value;           
                NotifyOfPropertyChange("SelectedRadioType");
                // Revalidation runs after the handler already holds the new radio, so the rail
                // errors are computed for the radio just chosen.
                _handleErrorPanelList.RevalidateRailError ();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ErrorCount
        {
            // A null or empty count reads as "0", so the bound count never shows blank. Any other
            // string is returned as stored, without parsing.
            get { return (_errorCount == null || _errorCount == "")?"0": _errorCount; }
            set
            {
                // Stores the raw string without parsing or range checks, then raises
                // IsCountChanged.
                _errorCount = value;
                OnIsCountChanged ();
            }

        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnable
        {
            // Compares the raw field, not ErrorCount. A null or empty count therefore yields
            // false, even though ErrorCount reads "0" in that case.
            get { return _errorCount == "0"; }
        }
        /// <summary>
        /// Property that holds whether the Error Pannel is pinned or not.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool ErrorPannelIsPinned
        {
            get
            {
                // Reads the current personality model's flag when one exists, otherwise the local
                // fallback field.
                return CurrentPersonalityModel == null ? _ErrorPannelIsPinned : CurrentPersonalityModel.ErrorPannelIsPinned;
            }
            set
            {
               // Writes the model's flag when a model is current and always writes the local
               // field, so both hold the same value after any set.
               if(CurrentPersonalityModel != null)
                CurrentPersonalityModel.ErrorPannelIsPinned = value;

                _ErrorPannelIsPinned = value;
            }
        }

        #endregion

        #region Contructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ErrorsPanelViewModel()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Recreate errorPanel list 
        /// </summary>
        public void RefereshErrorList ()
        {
            // Passes each item of the handler's list back to the handler, one at a time. With no
            // handler, ListOfErrors yields a fresh empty collection and the loop does nothing. The
            // handler's call must not add items to this collection or remove items from it,
            // because changing an ObservableCollection while it is being enumerated throws.
            foreach(var errorItem in ListOfErrors)
                _handleErrorPanelList.RefereshErrorList ( errorItem );
        }

        /// <summary>
        /// remove error items without error objects.
        /// </summary>
        public void RemoveUnreferencedObject ()
        {
            // Removes errors whose child object implements IChildObject but has no parent. Items
            // with a null child, or a child of another type, stay in the list. ListOfErrors is
            // read again on each pass, so the loop bound follows the shrinking list.
            int index = 0;
            if(0 < ListOfErrors.Count)
            for(index = 0; index < ListOfErrors.Count; ++index)
            {
                    var item = ListOfErrors [index].ErrChildObject as IChildObject;
                    if ( item != null && item.ParentObject == null )
                    {
                        // After RemoveAt the later items shift down one slot. Decrementing the
                        // index makes the loop recheck this slot instead of skipping the item that
                        // moved into it. Example: [A orphan, B orphan, C kept]: at index 0 A is
                        // removed and the index goes to -1 then 0. B, now at 0, is removed the
                        // same way. C is then checked at 0 and kept, and the loop ends at 1.
                        ListOfErrors.RemoveAt ( index );
                        --index;
                    }
            }
        }

        /// <summary>
        /// Notifies listeners that the radio type has changed.
        /// </summary>
        public void ValidateRadio ()
        {
            // Only raises RadioTypeChanged. Any actual validation is done by its subscribers.
            OnRadioTypeChanged ();
        }

        /// <summary>
        /// This Method will allow error panel to open the available page,when click on error panel.
        /// </summary>
        /// <param name="_clickValue">Type Of ErrorPanelFields</param>
        /// <returns>Page To be openned</returns>
        public object OpenClickPage ( ErrorPanelFields _clickValue )
        {
            // The handler must be set before calling this, since its mode flags are read without a
            // null check.
            try
            {
                // Global-sets mode launches the page with no radio check. User-profile mode
                // focuses the control on the user-profile view and then falls through to the final
                // return, so the caller gets null.
                if ( _handleErrorPanelList.IsGlobalSets )
                    return LaunchPage ( _clickValue );
                else if ( _handleErrorPanelList.IsUserProfile )
                    LaunchUPPage ( _clickValue );
                else
                {                 
                    // In the remaining mode the error object must be a DataElementModel. Its
                    // personality's synopsis supplies the radio type currently selected for the
                    // personality.
                    var synopsis = (( DataElementModel ) _clickValue.ErrObject).CurrentPersonalityModel.PersonalitySynopsisModel;
                    string radioName = synopsis.SelectedRadioType.ToString ();                    
                    // railRadio is the selection held by the panel's handler, which the
                    // SelectedRadioType property exposes to the combobox.
                    var railRadio = _handleErrorPanelList.SelectedRadioType;
                    // The message is formatted later with {0} as the current radio and {1} as the
                    // radio to switch to.
                    var msg = "The active radio type in the personality rail will be switched from '{0}' to '{1}' to view this error. Do you wish to Continue?";
                    // The page opens at once if the personality's radio matches the panel's radio,
                    // if the error lists that radio, or if the error's RadioType is "All".
                    // Otherwise the user is asked to switch to the first radio the error lists.
                    // Example: personality radio X, panel radio Y, error radios [Z]: the prompt
                    // reads from X to Z, and on Yes the panel selection also becomes Z.
                    if ( radioName == railRadio )
                        return LaunchPage ( _clickValue ); 
                    else if ( _clickValue.RadioTypes.Contains ( radioName ) || _clickValue.RadioType == "All" )
                        return LaunchPage ( _clickValue );
                    else if(ChangeRadioInRail(msg,radioName,_clickValue.RadioTypes[0],synopsis))
                    {
                        // This sets the handler's selection directly, not through
                        // SelectedRadioType. So oldValue is not updated and RevalidateRailError is
                        // not called; only the view is notified. The error's RadioTypes must hold
                        // at least one entry for the [0] index used here.
                        _handleErrorPanelList.SelectedRadioType = _clickValue.RadioTypes[0];
                        NotifyOfPropertyChange("SelectedRadioType");
                        return LaunchPage(_clickValue);
                    }
                    else
                        return null;
                }
                // Reached only from the user-profile branch, because LaunchUPPage returns nothing.
                return null;
            }
            catch ( Exception e )
            {
                // Logs the method name, message and stack trace, then rethrows with throw; so the
                // caller sees the original exception and stack.
                var parameters = new object [] { "OpenClickPage()" , e.Message , e.StackTrace };
                Logger.Error ( Logger.ScreenType.Control , "ErrorsPanelViewModel" , parameters );
                throw;
            }
        }

        /// <summary>
        /// Handle to Launch Errors page model.
        /// </summary>
        /// <param name="_clickValue">Type Of ErrorPanelFields</param>
        /// <returns>Page To be openned</returns>
        public object LaunchPage ( ErrorPanelFields _clickValue )
        {
            // index starts at -1 and stays there when a branch finds no row, or when IndexOf does
            // not find the child object. -1 is also the value LaunchUPPage passes when there is no
            // row.
            int index = -1;
            // name selects one grid on pages that have several. It stays empty unless a branch
            // sets it.
            string name = string.Empty;
            ToneEncodeViewModel toneEncodePageViewModel = null;
            string controlName = null;
            GlobalViewModel globalViewModel = null;

            try
            {
                // Replaces the inherited aggregator reference with the handler's, so every Publish
                // below goes through the handler's aggregator. This dereference also requires a
                // handler to be set.
                _eventAggregator = _handleErrorPanelList._eventAggregator;
                // Default focus target. Many branches below replace it with the grid column name
                // when the error belongs to a row.
                controlName = _clickValue.ControlName;
                // Kept in a local because several branches below set its Level3DisplayName.
                globalViewModel = GlobalViewModel.Instance;
                // Both flags are set before any page is published and reset only after focusing,
                // so code reacting to the publishes below sees them as true.
                globalViewModel.IsFromErrorPanelClick = true;
                RPM2_Utilities.CommonFunctionalities.IsFromErrorPanel = true;
                // Each branch compares the error's element text with a fixed page title or a
                // translated string. The first match publishes the page's ViewModelEnum and may
                // work out a row index and a control name. An element that matches no branch
                // publishes nothing, and focus is then tried on the page that is already active.
                if ( _clickValue._element == "P25 Wide Area Network" )
                {
                    (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name =
                        (( DataElementModel ) _clickValue.ErrObject).Name;
                    // The rail's level-4 name is set from the error object before the publish, as
                    // in the system and set branches further down. This requires the synopsis to
                    // be a PersonalitySynopsisViewModel and the error object a DataElementModel.
                    _eventAggregator.Publish ( ViewModelEnum.P25WideAreaNetwork );
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var p25NetworksModel = _clickValue.ErrObject as P25NetworksModel;
                        // Row of the faulty network within the networks list. The error object
                        // must be a P25NetworksModel for this lookup.
                        index = p25NetworksModel.ListItem.IndexOf ( ( P25NetworkModel ) _clickValue.ErrChildObject );
                    }
                    // For this page the focus target is the grid column, even when the error has
                    // no child row.
                    controlName = _clickValue.GridColumnName;
                }

                else if ( _clickValue._element == "Encrypted Data Configuration" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.EncryptedDataConfiguration );
                    var dataElement = _clickValue.ErrObject as EDataConfigurationModel;
                    // The child is looked up without checking it for null first, and the grid
                    // column is used as the focus target.
                    index = dataElement.EDataConfigs.IndexOf ( ( EDataConfigurationGridModel ) _clickValue.ErrChildObject );
                    controlName = _clickValue.GridColumnName;
                }else if ( _clickValue._element == "Accessory Device Options" )
                {
                    // Simple option pages like this one only publish their enum. Focus then uses
                    // the error's ControlName with no row.
                    _eventAggregator.Publish ( ViewModelEnum.AccessoryDeviceOptions );
                }
                else if ( _clickValue._element == "Mandown Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.MandownOptions );
                }
                else if ( _clickValue._element == "Analog Vehicular Repeater / Ignition Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.AnalogVehicularRepeaterOptions );
                }
                else if ( _clickValue._element == "General Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.GeneralOptions );
                }
                else if ( _clickValue._element == "Programmable Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammableOptions );
                }

                else if ( _clickValue._element == "Programmable Switches" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammableSwitches );
                }

                else if ( _clickValue._element == "Programmable Individual Call Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammableIndividualCallOptions );
                }
                else if ( _clickValue._element == "P25 OTAR Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.P25OTAROptions );
                }

                else if ( _clickValue._element == "P25VROptions" ) {
                    _eventAggregator.Publish(ViewModelEnum.P25VROptions);
                }
                else if ( _clickValue._element == "Portable Radio Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.PortableRadioOptions );
                }

                else if ( _clickValue._element == "Programmable Menu Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammableMenuOptions );
                }

                else if ( _clickValue._element == "MACRO Keys" )
                {
                    // The macro is chosen from the error's extra text before the page is
                    // published. "in MACRO 1" is also the start of "in MACRO 10", so the 10 test
                    // sits inside the MACRO 1 branch. Example: "... in MACRO 10" matches "in MACRO
                    // 1", then "in MACRO 10", so MACRO becomes "MACRO 10". Text naming no macro
                    // leaves the current selection unchanged.
                    var MACROKeys = CurrentPersonalityModel.GetOption<MACROKeysModel> ( ViewModelEnum.MACROKs );
                    if(_clickValue.AdditionalErrorString.Contains("in MACRO 1"))
                    {
                        if( _clickValue.AdditionalErrorString.Contains ( "in MACRO 10" ))
                            MACROKeys.MACRO = "MACRO 10";
                        else
                            MACROKeys.MACRO = "MACRO 1";
                    }
                    else if(_clickValue.AdditionalErrorString.Contains("in MACRO 2"))
                        MACROKeys.MACRO = "MACRO 2";
                    else if(_clickValue.AdditionalErrorString.Contains("in MACRO 3"))
                        MACROKeys.MACRO = "MACRO 3";
                    else if(_clickValue.AdditionalErrorString.Contains("in MACRO 4"))
                        MACROKeys.MACRO = "MACRO 4";
                    else if(_clickValue.AdditionalErrorString.Contains("in MACRO 5"))
                        MACROKeys.MACRO = "MACRO 5";
                    else if ( _clickValue.AdditionalErrorString.Contains ( "in MACRO 6" ) )
                        MACROKeys.MACRO = "MACRO 6";
                    else if ( _clickValue.AdditionalErrorString.Contains ( "in MACRO 7" ) )
                        MACROKeys.MACRO = "MACRO 7";
                    else if ( _clickValue.AdditionalErrorString.Contains ( "in MACRO 8" ) )
                        MACROKeys.MACRO = "MACRO 8";
                    else if ( _clickValue.AdditionalErrorString.Contains ( "in MACRO 9" ) )
                        MACROKeys.MACRO = "MACRO 9";
                    // Published after MACRO is set, so the macro selection is already in place
                    // when the page message goes out.
                    _eventAggregator.Publish(ViewModelEnum.MACROKs);
                }

                else if ( _clickValue._element == "Audio Settings" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.AudioSettings );
                }

                else if ( _clickValue._element == "Portable Radio Keypad Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.PortableRadioKeypadOptions );
                }

                else if ( _clickValue._element == "Power Up Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.PowerUpOptions );
                }
                else if ( _clickValue._element == "Digital Voice Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.DigitalVoiceOptions );
                    // The ARC4 key row is looked up only when the error has a child. Otherwise
                    // index stays -1 and focus uses the ControlName set before the branches.
                    if ( _clickValue.ErrChildObject != null )
                    {
                        DigitalVoiceOptionsModel dataElement = _clickValue.ErrObject as DigitalVoiceOptionsModel;
                        index = dataElement.ARC4Keys.IndexOf ( ( DigitalVoiceARC4KeysModel ) _clickValue.ErrChildObject );
                        if ( index == -1 )
                        {
                            var model = _clickValue.ErrObject as DigitalVoiceOptionsModel;
                            index = model.ARC4Keys.IndexOf ( ( DigitalVoiceARC4KeysModel ) _clickValue.ErrChildObject );
                        }
                        // The grid column ARC4KeyValue is focused through the control
                        // ARC4KeyValueForDisplay. Any other column name passes through unchanged.
                        controlName = _clickValue.GridColumnName == "ARC4KeyValue" ? "ARC4KeyValueForDisplay" : _clickValue.GridColumnName;
                    }
                }
                else if ( _clickValue._element == "Bluetooth Settings" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.BluetoothSettings );
                }

                else if ( _clickValue._element == "Clock Settings" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ClockSettings );
                }

                else if ( _clickValue._element == "Type 99 Decode" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.Type99Decode );
                    // Looks up the decode table row without a null check on the child. The grid
                    // column is not used here, so focus goes to the error's ControlName.
                    var dataElement = _clickValue.ErrObject as Type99DecodeModel;
                    index = dataElement.Tables.IndexOf ( ( Ct99DecodeModel ) _clickValue.ErrChildObject );
                }
                else if ( _clickValue._element == "Data Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.DataOptions );
                }

                else if ( _clickValue._element == "Scan Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ScanOptions );
                }
                else if ( _clickValue._element == "Conventional Emergency/Home Channel Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.EmergencyChannelOptions );
                }

                else if ( _clickValue._element == "Zone Knob" || _clickValue._element == "Zones" )
                {
                    (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                    // Besides the page enum, the ZoneModel itself is published as a second
                    // message. The direct cast requires the error object to be a ZoneModel; any
                    // other type throws, and the catch below logs and rethrows.
                    _eventAggregator.Publish ( ViewModelEnum.Zones );
                    _eventAggregator.Publish ( ( ZoneModel ) _clickValue.ErrObject);
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var zoneModel = _clickValue.ErrObject as ZoneModel;
                        index = zoneModel.KnobList.IndexOf ( ( ZoneKnobModel ) _clickValue.ErrChildObject );
                    }
                    // Resets the focus target to the error's ControlName, which is the value it
                    // already held from before the branches.
                    controlName = _clickValue.ControlName;
                }
                else if ( _clickValue._element == "CustomScan Channel" || _clickValue._element == "CustomScan" )
                {
                    // When the error's name is "CustomScan", only the scan list page is published.
                    // Otherwise the channel page opens for the scan set carried in a CustomScan
                    // message. Focus then goes to the grid column for a channel row, or to the
                    // "Setname" control when the error concerns the set itself.
                    if ( _clickValue._name == "CustomScan" )
                    {
                        _eventAggregator.Publish ( ViewModelEnum.CustomScan );
                    }
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.CustomScanChannel );
                        _eventAggregator.Publish ( new CustomScan ( _clickValue.ErrObject as CustomScanModel ) );
                        if ( _clickValue.ErrChildObject != null )
                        {
                            var CustomScanModel = _clickValue.ErrObject as CustomScanModel;
                            index = CustomScanModel.ChannelCollections.IndexOf ( ( CustomScanChannelModel ) _clickValue.ErrChildObject );
                            controlName = _clickValue.GridColumnName;
                        }
                        else
                            controlName = "Setname";
                    }

                }
                else if ( _clickValue._element == "Supervisory Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.SupervisoryOptions );
                }
                else if ( _clickValue._element == "Key Names List Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.KeyNamesListOptions );
                    // The guard checks ErrObject rather than ErrChildObject, and focus always
                    // moves to the grid column for this page.
                    if ( _clickValue.ErrObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as KeyNameListOptionsModel;
                        index = dataElement.KeyNamesListOptionsList.IndexOf ( ( KeyNameListItemsModel ) _clickValue.ErrChildObject );
                    }
                    controlName = _clickValue.GridColumnName;
                }
                else if ( _clickValue._element == "System Scan Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.SystemScanOptions );
                }
                else if ( _clickValue._element == "Timer Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.TimerOptions );
                }
                else if ( _clickValue._element == "Signaling Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.SignalingOptions );
                    // A row and the grid column are used only when there is a child signal.
                    // Otherwise focus stays on the error's ControlName.
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as SignalingOptionsModel;
                        index = dataElement.Signals.IndexOf ( ( SignallingOptionModel ) _clickValue.ErrChildObject );
                        controlName = _clickValue.GridColumnName;
                    }
                }
                else if ( _clickValue._element == "Siren And Lights Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.SirenAndLightsOptions );

                }

                else if ( _clickValue._element == "Network Configuration" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.NetworkConfiguration );
                    // Errors on the seven WPA-related fields are looked up in the Wpaitem list.
                    // Any other field with a child object is looked up in the APN grid. Only the
                    // APN case sets the grid column and a grid name, so WPA errors keep the
                    // error's ControlName as the focus target.
                    if ( _clickValue.ErrChildObject != null &&
                        _clickValue.Field != "Network (SSID)" && _clickValue.Field != "Network Password" && _clickValue.Field != "CA Certificate File Name" &&
                        _clickValue.Field != "CA Certificate Domain" && _clickValue.Field != "User Certificate File Name" &&
                        _clickValue.Field != "User Certificate Password" && _clickValue.Field != "Identity" )
                    {
                        var networkConfigModel = _clickValue.ErrObject as NetworkConfigurationModel;
                        index = networkConfigModel.APNOptionsCollection.IndexOf ( ( APNConfigurationModel ) _clickValue.ErrChildObject );
                        controlName = _clickValue.GridColumnName;
                        name = _clickValue.ControlName;
                    }
                    else if ( _clickValue.ErrObject != null &&
                        ( _clickValue.Field == "Network (SSID)" || _clickValue.Field == "Network Password" || _clickValue.Field == "CA Certificate File Name" ||
                        _clickValue.Field == "CA Certificate Domain" || _clickValue.Field == "User Certificate File Name" ||
                        _clickValue.Field == "User Certificate Password" || _clickValue.Field == "Identity" ) )
                    {
                        var networkConfigModel = _clickValue.ErrObject as NetworkConfigurationModel;
                        // The error object must be a NetworkConfigurationModel here. The child is
                        // looked up without a null check.
                        index = networkConfigModel.Wpaitem.IndexOf ( ( NetworkConfigModel ) _clickValue.ErrChildObject );
                    }

                }
                else if ( _clickValue._element == "DisplaySettings Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.DisplaySettingsOptions );
                }
                else if ( _clickValue._element == "Voice Annunciation Settings" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.VoiceAnnunciationSettings );
                }
                else if ( _clickValue._element == "VR Mobile Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.VRMobileOptions );
                }
                else if ( _clickValue._element == "Status/Message Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.StatusMessageOptions );
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as StatusMessageModel;
                        // The child's type is checked by its class name. A child of another type
                        // leaves index at -1, while controlName still becomes the grid column.
                        if (_clickValue.ErrChildObject.GetType().Name == "StatusMessageItemModel" )
                        {
                            // Status and message items share one list, but the page shows them in
                            // two grids split by IsStatus. The row index must be relative to the
                            // grid that holds the item, so the position in the combined list is
                            // only used to find the item.
                            index = dataElement.Status.IndexOf ( ( StatusMessageItemModel ) _clickValue.ErrChildObject );
                            var tempStatusMessage = dataElement.Status;
                            if ( index != -1 )
                            {
                                var errChildObject = ( tempStatusMessage [ index ] as StatusMessageItemModel );
                                // The grid name follows the item's own IsStatus flag.
                                if ( errChildObject.IsStatus )
                                    name = "StatusGrid";
                                else
                                    name = "MessageGrid";
                                // Rebuilds the two views in list order, so positions match those
                                // in the page's status and message grids.
                                var statusCollection = new ObservableCollection<StatusMessageItemModel> ();
                                var messageCollection = new ObservableCollection<StatusMessageItemModel> ();
                                foreach ( StatusMessageItemModel item in tempStatusMessage )
                                {
                                    if ( item.IsStatus )
                                        statusCollection.Add ( item );
                                    else
                                        messageCollection.Add ( item );
                                }
                                // Example: Status = [S1, M1, S2, M2] and the child is M2. Its
                                // combined index is 3 and it is not a status item, so name becomes
                                // "MessageGrid". It is missing from the status subset, its
                                // message-subset index 1 is found, and index becomes 1.
                                var sIndex = statusCollection.IndexOf ( ( StatusMessageItemModel ) _clickValue.ErrChildObject );
                                if ( sIndex == -1 )
                                {
                                    var mIndex = messageCollection.IndexOf ( ( StatusMessageItemModel ) _clickValue.ErrChildObject );
                                    if ( mIndex != -1 )
                                        index = mIndex;
                                }
                                else
                                    index = sIndex;
                            }

                        }

                        controlName = _clickValue.GridColumnName;
                    }
                    
                }
                else if ( _clickValue._element == "Stealth Mode Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.StealthModeOptions );
                }
                else if ( _clickValue._element == "Programmable Phone Call Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammablePhoneCallOptions );
                }
                else if ( _clickValue._element == "Portable Radio Knob Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.PortableRadioKnobOptions );
                }
                else if ( _clickValue._element == "Programmable Status Icons Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProgrammableStatusIconsOptions );
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as ProgrammableStatusIconsOptionsModel;
                        // A row is searched first in the top display and then in the front
                        // display. The grid column and the error's ControlName, as grid name, go
                        // to the focus manager.
                        index = dataElement.TopDisplay.IndexOf ( ( ProgrammableStatusIconsOptionModel ) _clickValue.ErrChildObject );
                        if ( index == -1 )
                        {
                            var model = _clickValue.ErrObject as ProgrammableStatusIconsOptionsModel;
                            index = model.FrontDisplay.IndexOf ( ( ProgrammableStatusIconsOptionModel ) _clickValue.ErrChildObject );
                        }
                        controlName = _clickValue.GridColumnName;
                        name = _clickValue.ControlName;
                    }
                }
                else if ( _clickValue._element == "Radio TextLink Messages" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.RadioTextLinkMessages );

                }
                else if ( _clickValue._element == "ProScan Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ProScanOptions );
                }
                else if ( _clickValue._element == "Portable Programmable Buttons Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.PortableProgrammableButtonsOptions );
                }
                else if ( _clickValue._element == "Mobile Programmable Buttons Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.MobileProgrammableButtonsOptions );
                }
                else if ( _clickValue._element == "XL-Radio Option" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.XLRadioOption );
                }
                else if ( _clickValue._element == "Wireless LAN Configuration" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.WirelessLANConfiguration );

                }
                else if ( _clickValue._element == "APN" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.APN );
                }
                else if ( _clickValue._element == "Router Configuration" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.RouterConfiguration );
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as RouterConfigOptionsModel;
                        // The grid is chosen by the child's class name: port forwarding or MAC
                        // reservation. A child of any other type leaves index -1 and name empty,
                        // while controlName still becomes the grid column.
                        if ( _clickValue.ErrChildObject.GetType().Name == "RouterConfigPortForwardingOptionModel" )
                        {
                            index = dataElement.PortsForwardedList.IndexOf ( ( RouterConfigPortForwardingOptionModel ) _clickValue.ErrChildObject );
                            name = "RouterForwardingGrid";
                        }
                        else if ( _clickValue.ErrChildObject.GetType().Name == "RouterConfigMacAddOptionModel" )
                        {
                            index = dataElement.MacReservationDataList.IndexOf ( ( RouterConfigMacAddOptionModel ) _clickValue.ErrChildObject );
                            name = "MacDataGrid";
                        }
                        controlName = _clickValue.GridColumnName;
                    }
                }

                else if ( _clickValue._element == "Zone/Group Keys" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ZoneGroupKeys );
                }

                else if ( _clickValue._element == "Conventional System" )
                {
                    // A hidden system is not opened. A translated message is shown and nothing is
                    // published, so focus is then tried on whatever page is already active. The
                    // error object must be a SystemModel for this check.
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.ConventionalSystem );
                        // After the page enum, a hyperlink message carrying the error object is
                        // published for the conventional system page.
                        _eventAggregator.Publish ( new ConSysHyperlinkEA ( _clickValue.ErrObject ) );
                    }
                }
                else if ( _clickValue._element == "BeOn System" )
                {
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.BeOnSystem );
                        // BeOn and MCPTT publish wrapper objects built from the typed model
                        // instead of a hyperlink message. A failed as-cast hands null to the
                        // wrapper's constructor.
                        _eventAggregator.Publish ( new BeOnSystem ( _clickValue.ErrObject as BeOnSystemModel ) );
                    }
                }
                else if ( _clickValue._element == "MCPTT System" )
                {
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.MCPTTSystem );
                        _eventAggregator.Publish ( new MCPTTSystem ( _clickValue.ErrObject as MCPTTSystemModel ) );
                    }
                }
                else if ( _clickValue._element == "P25 Conventional System" )
                {
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        // RefreshActiveScreen is set before the publishes in both P25 system
                        // branches, and only there among the system branches.
                        CurrentPersonalityModel.RefreshActiveScreen = true;
                        _eventAggregator.Publish ( ViewModelEnum.P25ConventionalSystem );
                        _eventAggregator.Publish ( new P25ConSysHyperlinkEA ( _clickValue.ErrObject ) );
                    }
                }
                else if ( _clickValue._element == "P25 Trunked System" )
                {
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        CurrentPersonalityModel.RefreshActiveScreen = true;
                        _eventAggregator.Publish ( ViewModelEnum.P25TrunkedSystem );
                        _eventAggregator.Publish ( new P25TrunkSysHyperlinkEA ( _clickValue.ErrObject ) );
                        // The child's type is compared by its full type-name string. Only a
                        // preferred system table row selects a grid row and column.
                        if ( _clickValue.ErrChildObject != null && _clickValue.ErrChildObject.GetType ().ToString () == "RPM2_Model.PreferredSysTableModel" )
                        {
                            var P25SystemModel = _clickValue.ErrObject as P25TrunkSystemModel;
                            // With no table list, row 0 is used instead of a lookup.
                            if(P25SystemModel.PreferredSysTableList != null)
                            index = P25SystemModel.PreferredSysTableList.IndexOf ( ( PreferredSysTableModel ) _clickValue.ErrChildObject );
                            else
                            index = 0;
                            controlName = _clickValue.GridColumnName;
                        }
                    }
                }
                else if ( _clickValue._element == "Trunked Frequency" )
                {
                    // Sets follow the same hidden rule as systems but show the set message. The
                    // error object must be a SetModel.
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.TrunkedFrequency );
                        _eventAggregator.Publish ( new TrunkSetHyperlinkEA ( _clickValue.ErrObject ) );

                        // The active page is read after the publishes and converted with as. This
                        // branch expects it to be the trunked detail page, since IsPageGlobal is
                        // read without a null check.
                        TrunkFrequencyDetailedPageViewModel trunkDetailedPagePageViewModel = CurrentPersonalityModel.GetActivePage() as TrunkFrequencyDetailedPageViewModel;
                        if ( trunkDetailedPagePageViewModel.IsPageGlobal )
                        {
                            // On a global page the level-3 display name becomes the set's name.
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }


                        // Row and column focus are used only when the page is not showing its list
                        // view. In list view, focus goes to the error's ControlName.
                        if ( !trunkDetailedPagePageViewModel.ShowListView )
                        {
                            if ( _clickValue.ErrChildObject != null )
                            {
                                var TrunkSetModel = _clickValue.ErrObject as TrunkSetModel;
                                index = TrunkSetModel.ListOfChannelOrGroup.IndexOf ( ( TrunkChannelModel ) _clickValue.ErrChildObject );
                            }
                            controlName = _clickValue.GridColumnName;
                        }
                    }

                }
                else if ( _clickValue._element == "Conventional Frequency" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.ConventionalFrequency );
                        _eventAggregator.Publish ( new ConSetHyperlinkEA ( _clickValue.ErrObject ) );

                        // Same pattern as trunked sets. Here the row is used only when the page is
                        // not in list view and the error has a child channel.
                        ConvFrequencyDetailedPageViewModel convDetailedPagePageViewModel = CurrentPersonalityModel.GetActivePage() as ConvFrequencyDetailedPageViewModel;
                        if ( convDetailedPagePageViewModel.IsPageGlobal )
                        {
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }

                        if ( !convDetailedPagePageViewModel.ShowListView && _clickValue.ErrChildObject != null )
                        {
                            var ConvSetModel = _clickValue.ErrObject as ConvSetModel;
                            index = ConvSetModel.ListOfChannelOrGroup.IndexOf ( ( ConvChannelModel ) _clickValue.ErrChildObject );
                            controlName = _clickValue.GridColumnName;
                        }
                    }

                }
                else if ( _clickValue._element == "P25 Conventional Frequency" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.P25ConventionalFrequency );
                        _eventAggregator.Publish ( new P25ConSetHyperlinkEA ( _clickValue.ErrObject ) );

                        // Same detail-page pattern for P25 conventional sets.
                        P25ConvFrequencyDetailedPageViewModel p25ConvDetailedPagePageViewModel = CurrentPersonalityModel.GetActivePage() as P25ConvFrequencyDetailedPageViewModel;
                        if ( p25ConvDetailedPagePageViewModel.IsPageGlobal )
                        {
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }

                        if ( !p25ConvDetailedPagePageViewModel.ShowListView && _clickValue.ErrChildObject != null )
                        {
                            var ConvSetModel = _clickValue.ErrObject as P25ConvSetModel;
                            index = ConvSetModel.ListOfChannelOrGroup.IndexOf ( ( P25ConvChannelModel ) _clickValue.ErrChildObject );
                            controlName = _clickValue.GridColumnName;
                            // The NAC hex grid columns are focused through controls with a Base
                            // suffix. For example, TxNacHex becomes TxNacHexBase and RxNacHex
                            // becomes RxNacHexBase.
                            if ( controlName == "TxNacHex" ) { controlName = "TxNacHexBase"; }
                            if ( controlName == "RxNacHex" ) { controlName = "RxNacHexBase"; }
                        }
                    }
                }
                else if ( _clickValue._element == "P25 Group" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.P25Group );
                        _eventAggregator.Publish ( new P25GroupSetHyperlinkEA ( _clickValue.ErrObject ) );
                        // This branch sets no row or column, so focus goes to the error's
                        // ControlName on the group set page.
                        P25GroupSetDetailedPageViewModel P25GroupSetDetailedPageViewModel = CurrentPersonalityModel.GetActivePage() as P25GroupSetDetailedPageViewModel;
                        if ( P25GroupSetDetailedPageViewModel.IsPageGlobal )
                        {
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }
                    }
                }
                else if ( _clickValue._element == "Phone Call" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.PhoneCall );
                        _eventAggregator.Publish ( new PhoneSetHyperlinkEA ( _clickValue.ErrObject ) );
                        // Unlike the frequency branches, the level-3 display name is set without
                        // an IsPageGlobal check, and the grid column becomes the focus target even
                        // with no child row.
                        globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        if ( _clickValue.ErrChildObject != null )
                        {
                            var PhoneCallSetModel = _clickValue.ErrObject as PhoneCallSetModel;
                            index = PhoneCallSetModel.ListOfChannelOrGroup.IndexOf ( ( PhoneCallModel ) _clickValue.ErrChildObject );
                        }
                        controlName = _clickValue.GridColumnName;
                    }
                }
                else if ( _clickValue._element == Translator.Translate.Translate ( "IndividualCallSetGridView" ).ToString () )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.IndividualCall );
                        _eventAggregator.Publish ( new ICallSetHyperlinkEA ( _clickValue.ErrObject ) );
                        globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        if ( _clickValue.ErrChildObject != null )
                        {
                            var IndividualCallSetModel = _clickValue.ErrObject as IndividualCallSetModel;
                            index = IndividualCallSetModel.ListOfChannelOrGroup.IndexOf ( ( IndividualCallModel ) _clickValue.ErrChildObject );
                        }
                        controlName = _clickValue.GridColumnName;
                    }
                }
                else if ( _clickValue._element == "Default Channel IDEN" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.DefaultChannelIden );
                        _eventAggregator.Publish ( new IdenSetHyperlinkEA ( _clickValue.ErrObject ) );
                        // Same unconditional display name and column focus as phone and individual
                        // call sets.
                        globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        if ( _clickValue.ErrChildObject != null )
                        {
                            var DefaultChannelIdenSetModel = _clickValue.ErrObject as DefaultChannelIdenSetModel;
                            index = DefaultChannelIdenSetModel.ListOfChannelOrGroup.IndexOf ( ( DefaultChannelIdenElementModel ) _clickValue.ErrChildObject );
                        }
                        controlName = _clickValue.GridColumnName;
                    }
                }
                else if ( _clickValue._element == "EDACS IP Group" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.EdacsIpGroup );
                        _eventAggregator.Publish ( new EdacsIpGroupSetHyperlinkEA ( _clickValue.ErrObject ) );

                        // Same detail-page pattern as the frequency branches. The row is used only
                        // outside list view and with a child group.
                        EdacsIpGroupSetDetailedPageViewModel EDACSIPGroupDetailedPageViewModel = CurrentPersonalityModel.GetActivePage() as EdacsIpGroupSetDetailedPageViewModel;
                        if ( EDACSIPGroupDetailedPageViewModel.IsPageGlobal )
                        {
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }
                        if ( !EDACSIPGroupDetailedPageViewModel.ShowListView && _clickValue.ErrChildObject != null )
                        {
                            var EdacsIPGroupSetModel = _clickValue.ErrObject as EdacsIpGroupSetModel;
                            index = EdacsIPGroupSetModel.ListOfChannelOrGroup.IndexOf ( ( EdacsIpGroupModel ) _clickValue.ErrChildObject );
                            controlName = _clickValue.GridColumnName;
                        }
                    }
                }
                else if ( _clickValue._element == "Personality" )
                {
                    // Only the personality page is published. Focus uses the error's ControlName.
                    _eventAggregator.Publish ( ViewModelEnum.Personality );
                }
                else if ( _clickValue._element == "Tone Encode Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ToneEncodeOptions );
                    var toneEncodePage = CurrentPersonalityModel.GetActivePage();
                    // The active page is expected to be a ToneEncodeViewModel after the publish.
                    // The code below reads it without a null check.
                    toneEncodePageViewModel = toneEncodePage as ToneEncodeViewModel;
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var ToneEncodeModel = _clickValue.ErrObject as EncodeTypeModel;
                        index = ToneEncodeModel.ToneFrequencyList.IndexOf ( ( ToneFrequencySettingModel ) _clickValue.ErrChildObject );
                        // If the child is not in the error's frequency list, the page's selected
                        // sequence is toggled between the first two entries of ToneSequenceSource,
                        // which must therefore hold at least two. The row is then searched in the
                        // new sequence through a new ToneFrequencySetting wrapper. IndexOf
                        // compares with Equals, so this finds a row only if that wrapper type
                        // defines equality by content.
                        if ( index == -1 )
                        {
                            var _toneSequence = toneEncodePageViewModel.ToneSequenceSource;
                            toneEncodePageViewModel.SelectedToneSequence = toneEncodePageViewModel.SelectedToneSequence ==  _toneSequence [ 0 ] ? _toneSequence [ 1 ] : _toneSequence [ 0 ];
                            index = toneEncodePageViewModel.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.IndexOf ( new ToneFrequencySetting ( ( ToneFrequencySettingModel ) _clickValue.ErrChildObject ) );
                        }
                    }
                    else if ( _clickValue._detail.Contains ( "in Tone Sequence B" ) )
                    {
                        if ( toneEncodePageViewModel.SelectedToneSequence != null && toneEncodePageViewModel.SelectedToneSequence.ToneEncodeSequence == "A" )
                            toneEncodePageViewModel.SelectedToneSequence = toneEncodePageViewModel.ToneSequenceSource [ 1 ];
                    }
                    else if ( _clickValue._detail.Contains ( "in Tone Sequence A" ) )
                    {
                        if ( toneEncodePageViewModel.SelectedToneSequence != null && toneEncodePageViewModel.SelectedToneSequence.ToneEncodeSequence == "B" )
                            toneEncodePageViewModel.SelectedToneSequence = toneEncodePageViewModel.ToneSequenceSource [ 0 ];
                    }
                }
                else if ( _clickValue._element == "EDACS Group" )
                {
                    if ( ( ( SetModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSetLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.EdacsGroup );
                        _eventAggregator.Publish ( new EDACSGroupSetHyperlinkEA ( _clickValue.ErrObject ) );
                        // Same detail-page pattern for EDACS group sets.
                        EDACSGroupSetDetailedPageViewModel EDACSgroupDetailedPageViewModel = CurrentPersonalityModel.GetActivePage() as EDACSGroupSetDetailedPageViewModel;
                        if ( EDACSgroupDetailedPageViewModel.IsPageGlobal )
                        {
                            globalViewModel.Level3DisplayName = ( _clickValue.ErrObject as DataElementModel ).Name;
                        }
                        if ( !EDACSgroupDetailedPageViewModel.ShowListView && _clickValue.ErrChildObject != null )
                        {
                            var EdacsGroupSetModel = _clickValue.ErrObject as EdacsGroupSetModel;
                            index = EdacsGroupSetModel.ListOfChannelOrGroup.IndexOf ( ( EdacsGroupModel ) _clickValue.ErrChildObject );
                            controlName = _clickValue.GridColumnName;
                        }
                    }
                }
                else if ( _clickValue._element == "EDACSIP System" )
                {
                    // EDACSIP and EDACS systems follow the conventional system pattern, with their
                    // own hyperlink messages.
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.EDACSIPSystem );
                        _eventAggregator.Publish ( new EDACSIPSysHyperlinkEA ( _clickValue.ErrObject ) );
                    }
                }
                else if ( _clickValue._element == "EDACS System" )
                {
                    if ( ( ( SystemModel ) _clickValue.ErrObject ).IsHidden )
                        RPMMessageBox.Show ( Translator.Translate.Translate ( "HiddenSysLaunch" ).ToString () );
                    else
                    {
                        (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                        _eventAggregator.Publish ( ViewModelEnum.EDACSSystem );
                        _eventAggregator.Publish ( new EDACSSysHyperlinkEA ( _clickValue.ErrObject ) );
                    }
                }
                else if ( _clickValue._element == "System Group Key Options" )
                {
                    // The option pages from here down to GPS settings only publish their enum.
                    _eventAggregator.Publish ( ViewModelEnum.SystemGroupKeyOptions );
                }
                else if ( _clickValue._element == "DTMF Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.DTMFOptions );
                }

                else if ( _clickValue._element == "Alert Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.AlertOptions );
                }
                else if ( _clickValue._element == "Control Unit Keypad Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ControlUnitKeypadOptions );
                }
                else if ( _clickValue._element == "Desktop Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.DesktopOptions );
                }
                else if ( _clickValue._element == "External IO Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ExternalIOOptions );
                }
                else if ( _clickValue._element == "External Speaker Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.ExternalSpeakerOptions );

                }
                else if ( _clickValue._element == "GPS Settings Options" )
                {
                    _eventAggregator.Publish ( ViewModelEnum.GPSSettingsOptions );
                }
                else if ( _clickValue._element == "Site List" )
                {
                    (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                    // The site list hyperlink message is published only on a global page, and
                    // before the page enum. The grid column always becomes the focus target here.
                    if( CurrentPersonalityModel.IsGlobalPage )
                        _eventAggregator.Publish(new SiteListHyperlinkEA(_clickValue.ErrObject));
                    _eventAggregator.Publish(ViewModelEnum.SiteList);
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as SiteListModel;
                        index = dataElement.ListItem.IndexOf ( ( SiteModel ) _clickValue.ErrChildObject );
                    }
                    controlName = _clickValue.GridColumnName;
                }
                else if ( _clickValue._element == Translator.Translate.Translate ( "UserAliasList" ).ToString() || _clickValue._element == Translator.Translate.Translate ( "UserAlias" ).ToString () )
                {
                    (( PersonalitySynopsisViewModel ) CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = (( DataElementModel ) _clickValue.ErrObject).Name;
                    _eventAggregator.Publish(new UserAliasListHyperlinkEA(_clickValue.ErrObject));
                    _eventAggregator.Publish(ViewModelEnum.UserAliasList);
                    if ( _clickValue.ErrChildObject != null )
                    {
                        var dataElement = _clickValue.ErrObject as UserAliasListModel;
                        index = dataElement.ListItem.IndexOf ( ( UserAliasModel ) _clickValue.ErrChildObject );
                    }
                    controlName = _clickValue.GridColumnName;

                }

                // Focus is applied to whatever page is active after the branch ran. If the active
                // page is not a Screen, no focus is set and null is returned. A set or system
                // branch that stopped at the hidden message also reaches this point.
                var page = CurrentPersonalityModel.GetActivePage() as Screen;
                if ( page != null )
                    RPMFocusManager.SetFocus ( page , controlName , index , name );
                // The flags are reset only after focusing, so later navigation that does not start
                // from the panel sees them as false.
                globalViewModel.IsFromErrorPanelClick = false;
                RPM2_Utilities.CommonFunctionalities.IsFromErrorPanel = false;
                return page;
            }
            catch ( Exception e )
            {
                // Same logging and rethrow as OpenClickPage, tagged with this method's name.
                var parameters = new object [] { "LaunchPage()" , e.Message , e.StackTrace };
                Logger.Error ( Logger.ScreenType.Control , "ErrorsPanelViewModel" , parameters );
                throw;
            }
        }

        /// <summary>
        /// Handle to Launch UP Errors page model.
        /// </summary>
        /// <param name="_clickValue">Type Of ErrorPanelFields</param>
        public void LaunchUPPage ( ErrorPanelFields _clickValue )
        {
            // Focuses the error's control on the current user-profile view. The -1 passes no row,
            // and no grid name is given.
            RPMFocusManager.SetFocus ( PersonalityDistributor._currentUPViewModel , _clickValue.ControlName , -1 );
        }
        
        /// <summary>
        /// Shows the formatted message with {0} as fromRadio and {1} as toRadio. On Yes, it looks
        /// for an entry equal to toRadio among the synopsis's SelectedRadios and makes that entry
        /// the synopsis's radio type, returning true. Any other answer, or a toRadio not found
        /// there, returns false and leaves the synopsis unchanged. The synopsis must be a
        /// PersonalitySynopsisViewModel, or the casts throw.
        /// </summary>
        public bool ChangeRadioInRail ( string validationMessage , string fromRadio , string toRadio , IPersonalitySynopsis synopsis )
        {
            if ( ( ( PersonalitySynopsisViewModel ) synopsis ).RPMMessageBox ( string.Format ( validationMessage , fromRadio , toRadio ) ) == MessageBoxResult.Yes )
            {
                foreach ( var item in (( PersonalitySynopsisViewModel ) synopsis).SelectedRadios )
                {
                    if ( item.Equals ( toRadio ) )
                    {
                        // The matching list entry is assigned, not the toRadio argument, and the
                        // search stops at the first match.
                        synopsis.SelectedRadioType = item;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
