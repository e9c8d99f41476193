/*
 * Backs the incident command options screen of a personality. It wraps an
 * IncidentCommandOptionsModel, exposes its scalar settings as notifying properties, and keeps
 * three row lists (sensors, appliances and seats) of item view models built from the model's own
 * collections. Both constructors run InitDefaultValues, which fills those lists and wires the CSV
 * exporter. Add and remove commands change the model through the personality model and the
 * matching view model list together, then refresh counts and toolbar and limit flags. Voice file
 * change messages reload the audio list and select the PAR voice file again by index. Dispose
 * unsubscribes from the event aggregator.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using VoiceAnnunciationUtilities;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel Class for IncidentCommandOptions
    /// </summary>
    [DefaultMember("Item")]
    public class IncidentCommandOptionsViewModel : ErrorModelBase,
               IHandle<VACFileChangeMode>
    {
        #region - Public Member Variables - 

        /// <summary>
        /// Mirrors the appliance row count, but only after OnAddAppliance or OnRemoveAppliance
        /// runs. InitDefaultValues does not set it, so it stays 0 after loading until the first add
        /// or remove.
        /// </summary>
        public int _applianceCount;
        /// <summary>
        /// Cache written each time IsEnableToolBarButtonsforAppliance is read. It holds true when
        /// at least one appliance row is selected.
        /// </summary>
        public bool _isEnableToolBarButtonsforAppliance;
        public ICSApplianceItemModel _currentICSApplianceItemModel;

        /// <summary>
        /// View model rows for the model's ICSApplianceCollection, one per model item, in the
        /// model's order. Adds and removes keep it in step with the model collection.
        /// </summary>
        public ObservableCollection<ICSApplianceItemViewModel> _icsApplianceCollections;

        /// <summary>
        /// Appliance rows picked in the view. OnRemoveAppliance deletes exactly these rows, and the
        /// toolbar flag reads their count.
        /// </summary>
        public ObservableCollection<ICSApplianceItemViewModel> _selectedAppliance;
        public ObservableCollection<ChildDataElementModel> _applianceCollection;

        /// <summary>
        /// Mirrors the seat row count after OnAddSeat or OnRemoveSeat. It stays 0 after loading
        /// until one of them runs.
        /// </summary>
        public int _seatCount;
        public bool _isEnableToolBarButtonsforSeat;
        public ICSSeatItemModel _currentICSSeatItemModel;

        /// <summary>
        /// View model rows for the model's ICSSeatCollection, kept in step with it by OnAddSeat and
        /// OnRemoveSeat.
        /// </summary>
        public ObservableCollection<ICSSeatItemViewModel> _icsSeatCollections;

        /// <summary>
        /// Seat rows picked in the view. OnRemoveSeat deletes exactly these rows.
        /// </summary>
        public ObservableCollection<ICSSeatItemViewModel> _selectedSeat;
        public ObservableCollection<ChildDataElementModel> _seatCollection;
        #endregion

        #region - Private Member Variables -

        /// <summary>
        /// IncidentCommand options Model
        /// </summary>
        private IncidentCommandOptionsModel _currentIncidentCommandOptionsModel;

        /// <summary>
        /// Audio file list the PAR voice file is chosen from. It starts as
        /// VoiceAnnunciationUtility.AudioFiles and is replaced through VACollections when a voice
        /// file change message arrives.
        /// </summary>
        private ObservableCollection<VoiceDataProgramInfo> _vACollections;

        private VoiceDataProgramInfo _selectedVA;

        /// <summary>
        /// Sensor rows shown on the screen. They are either built from the model's
        /// ICSSensorItemCollection or created as defaults when that collection is empty.
        /// </summary>
        private ObservableCollection<ICSSensorItemViewModel> _icsSensorCollections;

        /// <summary>
        /// Exporter created in InitDefaultValues and shared by the three export commands. Its
        /// active-page event is hooked to the base class handler.
        /// </summary>
        private ExportToCSVFile exportToCsvFile = null;
        #endregion

        #region - Constructor(s) -
        /// <summary>
        /// Constructor
        /// </summary>
        public IncidentCommandOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) :
			base(options, option, windowManager)
        {
            // Stays false unless setup finishes, so the finally block disposes the base when an
            // exception escapes the constructor.
            bool l_success = false;
            try
            {
                // Gets the ICS options model from the given personality model before
                // InitDefaultValues runs. InitDefaultValues reads the model's collections, so it
                // cannot run earlier.
                _currentIncidentCommandOptionsModel = options.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.ICSOptions);

                InitDefaultValues();

                l_success = true;
            }
            finally
            {
                if (!l_success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IncidentCommandOptionsViewModel()
        {
            bool l_success = false;
            try
            {
                // This form gets the options model from the inherited CurrentPersonalityModel
                // instead of a parameter.
                var incidentCommandOptionsModel = CurrentPersonalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.ICSOptions);
                _currentIncidentCommandOptionsModel = incidentCommandOptionsModel;
                // CurrentElement is set before InitDefaultValues, because default sensor rows take
                // (OptionsBase)CurrentElement as their owning option.
                CurrentElement = incidentCommandOptionsModel;

                InitDefaultValues();

                l_success = true;
            }
            catch (Exception l_excep)
            {
                // Setup failures are logged with method name, message and stack trace, and then
                // shown to the user in a message box.
                Logger.Error(Logger.ScreenType.UserInterface, "IncidentCommandOptionsViewModel", new Object[] { "IncidentCommandOptionsViewModel()", l_excep.Message, l_excep.StackTrace });
                Logger.TraceExitMethod(Logger.ScreenType.UserInterface, "IncidentCommandOptionsViewModel", new Object[] { "IncidentCommandOptionsViewModel()" });

                RPMMessageBox.Show(l_excep.Message);

                // The flag is also set after a handled failure, so the finally block does not
                // dispose the instance in that case.
                l_success = true;
            }

            finally
            {
                if (!l_success)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Member Methods


        /// <summary>
        /// Builds all working state from the current options model. Both constructors call it after
        /// _currentIncidentCommandOptionsModel is assigned. Each call replaces the collections with
        /// new ones, and it attaches the base export handler to a new exporter each time.
        /// </summary>
        public void InitDefaultValues()
        {
            // Takes the shared audio file list as it is now. Handle replaces it later when voice
            // files change.
            _vACollections = VoiceAnnunciationUtility.AudioFiles;

            _icsSensorCollections = new ObservableCollection<ICSSensorItemViewModel>();

            _icsApplianceCollections = new ObservableCollection<ICSApplianceItemViewModel>();
            _selectedAppliance = new ObservableCollection<ICSApplianceItemViewModel>();

            _icsSeatCollections = new ObservableCollection<ICSSeatItemViewModel>();
            _selectedSeat = new ObservableCollection<ICSSeatItemViewModel>();
                        

            // An empty sensor collection in the model means nothing was loaded, so default rows
            // are made. Otherwise each stored sensor model is wrapped as it is.
            if (_currentIncidentCommandOptionsModel.ICSSensorItemCollection.Count == 0)
            {
                // first default entry
                ICSSensor l_sensor = ICSSensor.Sensor1;
                // A do-while adds Sensor1 first and then steps the enum by one until it passes
                // Sensor6, giving one default row for each underlying value from Sensor1 to
                // Sensor6.
                do
                {
                    _icsSensorCollections.Add(
                        new ICSSensorItemViewModel(  l_sensor
                                                   , CurrentPersonalityModel
                                                   , (OptionsBase)CurrentElement
                                           , _dockAwareWindowManager));
                    l_sensor += 1;
                } while (l_sensor <= ICSSensor.Sensor6);
            }
            else
            {
                // Always true in this branch, because the count was already found to be non-zero.
                if (_currentIncidentCommandOptionsModel.ICSSensorItemCollection.Count > 0)
                {
                    foreach (ICSSensorItemModel l_model in _currentIncidentCommandOptionsModel.ICSSensorItemCollection)
                    {
                        ICSSensorItemViewModel l_temp = new ICSSensorItemViewModel(l_model);
                        _icsSensorCollections.Add(l_temp);
                    }
                }
            }


            // Appliances and seats get no defaults. An empty model collection leaves their row
            // lists empty.
            if (_currentIncidentCommandOptionsModel.ICSApplianceCollection.Count > 0)
            {
                foreach (ICSApplianceItemModel l_model in _currentIncidentCommandOptionsModel.ICSApplianceCollection)
                {
                    ICSApplianceItemViewModel l_temp = new ICSApplianceItemViewModel(l_model);
                    _icsApplianceCollections.Add(l_temp);
                }
            }

            if (_currentIncidentCommandOptionsModel.ICSSeatCollection.Count > 0)
            {
                foreach (ICSSeatItemModel l_model in _currentIncidentCommandOptionsModel.ICSSeatCollection)
                {
                    ICSSeatItemViewModel l_temp = new ICSSeatItemViewModel(l_model);
                    _icsSeatCollections.Add(l_temp);
                }
            }

            // The exporter's request for the active page is routed to the base class handler.
            exportToCsvFile = new ExportToCSVFile();
            exportToCsvFile.GetActivePageEvent += base.OnGetActivePageEvent;
        }

        /// <summary>
        /// Fills the error panel with fixed labels and this screen's Guid. The empty ChildGuid and
        /// null child object tie an error to the options screen as a whole, not to a single row.
        /// </summary>
        public void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Incident Command Options";
            _errorPanelFields.Name = "Incident Command Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }

        ///<summary>
        /// Deactivates the view model
        /// </summary>
        override public void ViewModelDeactivate()
        {           
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Message handler for voice file changes, received through the event aggregator. It
        /// remembers the index of the current PAR file, reloads the audio list and, when a fragment
        /// is removed, points the model at the new list's entry with the same index.
        /// </summary>
        public virtual void Handle( VACFileChangeMode FileChangeMode )
        {
            // Raised first because voice annunciation availability can change together with the
            // file set.
            NotifyOfPropertyChange(() => IsVAOptEnable);

            // -1 means no PAR file is selected, and the whole reselection below is then skipped.
            int l_currentID = (PARVoiceFile != null) ? PARVoiceFile.Index   // Assigning ID property if it is not NULL
                                                     : -1;

            int l_parIndex = l_currentID;  // store the previously selected ID value
            // Assigned through the property before PARVoiceFile is raised, so its getter
            // searches the new list.
            VACollections = VoiceAnnunciationUtility.AudioFiles;

            if (l_currentID >= 0)
            {
                var l_vaObject = VoiceAnnunciationUtility.AudioFiles;
                // Only removals repoint the model. For other modes the model keeps its existing
                // object, and the PARVoiceFile getter still matches it to the new list by index.
                if (FileChangeMode == VACFileChangeMode.RemoveFragment)
                {
                    foreach (VoiceDataProgramInfo l_temp in l_vaObject)
                    {
                        // When no new entry has the old index, the model keeps the stale object
                        // and the getter returns null, which clears the combo selection.
                        if ((l_parIndex >= 0) && (l_temp.Index == l_parIndex))
                        {
                            CurrentIncidentCommandOptionsModel.PARVoiceFile = l_temp;
                        }
                    }
                }
                // Tells the combo box to read PARVoiceFile again against the newly assigned list.
                NotifyOfPropertyChange(() => PARVoiceFile);
            }
        }
        #endregion

        #region - Public Properties -

        /// <summary>
        /// Property for IncidentCommand options Model
        /// </summary>
        public IncidentCommandOptionsModel CurrentIncidentCommandOptionsModel
        {
            get { return _currentIncidentCommandOptionsModel; }
        }

        /// <summary>
        /// Property for Voice Annunciation Collections
        /// </summary>
        public ObservableCollection<VoiceDataProgramInfo> VACollections
        {
            get { return _vACollections; }
            set
            {
                _vACollections = value;
                RaisePropertyChanged("VACollections");
            }
        }

        /// <summary>
        /// Property for ICS Mode Enable
        /// </summary>
        public bool ICSModeEnable
        {
            // Reads and writes go straight to the model. The view model keeps no copy of these
            // scalar settings.
            get { return CurrentIncidentCommandOptionsModel.ICSModeEnable; }
            set
            {
                CurrentIncidentCommandOptionsModel.ICSModeEnable = value;
                RaisePropertyChanged("ICSModeEnable");

                // Both limit flags return false while ICS mode is off, so they must be raised
                // again whenever it is toggled.
                NotifyOfPropertyChange(() => IsApplianceCountReached);
                NotifyOfPropertyChange(() => IsSeatCountReached);
            }
        }

        /// <summary>
        /// Property for Minimum PAR Volume
        /// </summary>
        public String MinParVolume
        {
            get { return CurrentIncidentCommandOptionsModel.MinParVolume; }
            set
            {
                CurrentIncidentCommandOptionsModel.MinParVolume = value;
                RaisePropertyChanged("MinParVolume");
            }
        }

        /// <summary>
        /// PAR Voice File 
        /// </summary>
        public VoiceDataProgramInfo PARVoiceFile
        {
            // Returns the entry of the bound list whose Index equals the model's PAR file index,
            // so the combo box gets an instance it actually contains. It returns null when the
            // list is null, no PAR file is set, or no index matches. For example, a model file
            // with Index 3 selects the list item with Index 3, even if it is a different object.
            get {
                // set the current object of selected ComboBoxValue
                if (_vACollections != null)
                {
                    foreach (VoiceDataProgramInfo l_currentobj in _vACollections)
                    {
                        if ((CurrentIncidentCommandOptionsModel.PARVoiceFile != null) &&
                            (CurrentIncidentCommandOptionsModel.PARVoiceFile.Index == l_currentobj.Index))
                        {
                            return l_currentobj;
                        }
                    }
                }
                return null;
            }
            set
            {
                // The setter stores whatever object the view passes. The getter still matches it
                // by index on the next read.
                CurrentIncidentCommandOptionsModel.PARVoiceFile = value;
                RaisePropertyChanged("PARVoiceFile");
            }
        }
        /// <summary>
        /// PAR Time out 
        /// </summary>
        public String ParTimeout
        {
            get { return CurrentIncidentCommandOptionsModel.ParTimeout; }
            set
            {
                CurrentIncidentCommandOptionsModel.ParTimeout = value;
                RaisePropertyChanged("ParTimeout");
            }
        }

        /// <summary>
        /// ICSTriggerTimer
        /// </summary>
        public String ICSTriggerTimer
        {
            get { return CurrentIncidentCommandOptionsModel.ICSTriggerTimer; }
            set
            {
                CurrentIncidentCommandOptionsModel.ICSTriggerTimer = value;
                RaisePropertyChanged("ICSTriggerTimer");
            }
        }

        /// <summary>
        /// Property for ICSSensorCollections
        /// </summary>
        public ObservableCollection<ICSSensorItemViewModel> ICSSensorCollections
        {
            get { return _icsSensorCollections; }
            set
            {
                _icsSensorCollections = value;
                RaisePropertyChanged("ICSSensorCollections");
            }
        }

        /// <summary>
        /// Property for ApplianceCollections
        /// </summary>

        public ObservableCollection<ICSApplianceItemViewModel> ICSApplianceCollections
        {
            // Read-only. The list object itself is never swapped after InitDefaultValues, only its
            // contents.
            get { return _icsApplianceCollections; }            
        }

        /// <summary>
        /// Property for SelectedAppliances
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ICSApplianceItemViewModel> SelectedAppliance
        {
            get { return _selectedAppliance; }
            set
            {
                _selectedAppliance = value;
                RaisePropertyChanged("SelectedAppliance");
            }
        }

        /// <summary>
        /// Counts and toolbar flags are view state only and are kept out of YAML serialization.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ApplianceCount
        {
            get
            {
                return _applianceCount;
            }
            set
            {
                _applianceCount = value;
                RaisePropertyChanged("ApplianceCount");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtonsforAppliance
        {
            get
            {
                // Recomputed on every read from the current selection. For example, selecting 2
                // rows gives true, and selecting none gives false.
                if (SelectedAppliance.Count > 0)
                {
                    _isEnableToolBarButtonsforAppliance = true;
                }
                else
                {
                    _isEnableToolBarButtonsforAppliance = false;                    
                }
                return _isEnableToolBarButtonsforAppliance;
            }
        }

        /// <summary>
        /// True means another appliance may be added: ICS mode is on and fewer than 64 rows exist.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsApplianceCountReached
        {
            get
            {
                // Validation only if ICS is enabled
                if (ICSApplianceCollections != null && ICSApplianceCollections.Count >= 64 || ICSModeEnable != true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Property for SeatCollections
        /// </summary>

        public ObservableCollection<ICSSeatItemViewModel> ICSSeatCollections
        {
            get { return _icsSeatCollections; }
        }

        /// <summary>
        /// Property for SelectedSeat
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ICSSeatItemViewModel> SelectedSeat
        {
            get { return _selectedSeat; }
            set
            {
                _selectedSeat = value;
                RaisePropertyChanged("SelectedSeat");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int SeatCount
        {
            get
            {
                return _seatCount;
            }
            set
            {
                _seatCount = value;
                RaisePropertyChanged("SeatCount");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEnableToolBarButtonsforSeat
        {
            get
            {
                if (SelectedSeat.Count > 0)
                {
                    _isEnableToolBarButtonsforSeat = true;
                }
                else
                {
                    _isEnableToolBarButtonsforSeat = false;
                }
                return _isEnableToolBarButtonsforSeat;
            }
        }

        /// <summary>
        /// True means another seat may be added: ICS mode is on and fewer than 128 rows exist. For
        /// example, 127 rows gives true and 128 gives false.
        /// </summary>
        public bool IsSeatCountReached
        {
            get
            {
                // Validation only if ICS is enabled
                if (ICSSeatCollections != null && ICSSeatCollections.Count >= 128 || ICSModeEnable != true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Voice annunciation controls are enabled only when the personality has a voice
        /// annunciation option with annunciation turned on and the utility has a non-empty file
        /// path. A missing option, a disabled option, or an empty or null path each gives false.
        /// </summary>
        public bool IsVAOptEnable
        {
            get
            {
                var vaModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationOptionsModel);

                // Enable/Disable voice annunciation based on checkbox
                if ((vaModel != null) &&
                   (vaModel.EnableVoiceAnnunciation == true) &&
                   ((VoiceAnnunciationUtility.FilePath != "") && (VoiceAnnunciationUtility.FilePath != null)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the translated value for string "EnableVAToolTip"
        /// </summary>
        public string EnableVAToolTip
        {
            get
            {
                return Translate.Translate("EnableVAToolTip").ToString();
            }
        }

        /// <summary>
        /// Returns the selected radio show XL200M value translated for string "ID_XL_RadioHideXL200M"
        /// </summary>
        public string ShowXLPortableTooltip
        {
            get
            {
                // Joins two translated strings with a newline, so the tooltip shows on two lines.
                var value = string.Concat(Translate.Translate("Enfor").ToString(), "\n", Translate.Translate("ID_XL_RadioHideXL200M").ToString());

                return value;
            }
        }

        /// <summary>
        /// Get IsXLPortable value based on Selected XLRadio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLPortable
        {
            // Evaluated on every read from the radio ID of the active radio type band split, so it
            // follows changes to the selected radio.
            get { return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// Get IsXLRadio value based on Selected XLRadio
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLRadio
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// Creates a sensor item with the given values
        /// </summary>
        /// <param name="sensor">sensor</param>
        /// <param name="unit">unit</param>
        /// <param name="warning">warning</param>
        /// <param name="critical">critical</param>
        /// <param name="range">range</param>
        /// <param name="enabled">isenabled</param>
        public ICSSensorItemViewModel AddIcsSensorItem(string sensor, string unit,
                                                       string warning, string critical, string range,
                                                       bool enabled)
        {
            ICSSensorItemViewModel l_icsSensor = new ICSSensorItemViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
            l_icsSensor.Sensor = sensor;
            l_icsSensor.Unit = unit;
            l_icsSensor.Warning = warning;
            l_icsSensor.Critical = critical;
            l_icsSensor.Range = range;
            l_icsSensor.IsSensorEnabled = enabled;
            return l_icsSensor;
        }

        /// <summary>
        ///  Add default Appliance Item
        /// </summary>
        /// <param name="code"></param>
        /// <param name="appliance"></param>
        public ICSApplianceItemViewModel AddIcsApplianceItem(int code, string appliance)
        {
            ICSApplianceItemViewModel l_icsAppl = new ICSApplianceItemViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
            l_icsAppl.Code = code;
            l_icsAppl.Appliance = appliance;            
            return l_icsAppl;
        }

        /// <summary>
        /// Add default Seat Item
        /// </summary>
        /// <param name="code"></param>
        /// <param name="seat"></param>
        public ICSSeatItemViewModel AddIcsSeatItem(int code, string seat)
        {
            ICSSeatItemViewModel l_icsSeat = new ICSSeatItemViewModel(CurrentPersonalityModel, (OptionsBase)CurrentElement, _dockAwareWindowManager);
            l_icsSeat.Code = code;
            l_icsSeat.Seat = seat;
            return l_icsSeat;
        }

        #region Export Methods

        /// <summary>
        /// Answers an exporter's active-page request: it asks the personality model for its active
        /// page and then names this view model as the active screen in the event args.
        /// </summary>
        public void OnGetActivePageEvent(object sender, NotifyToGetActivePageArgs e)
        {
            CurrentPersonalityModel.GetActivePage();
            e.ActiveScreenViewModel = this;
        }

        public void ExportICS()
        {
            // Uses the shared exporter with the ICS options target, so the exporter receives the
            // sensor-level option kind.
            exportToCsvFile.HandleExportToCSVFile(ViewModelEnum.ICSOptions);
        }

        public void ImportICS()
        {
            // A new importer is made for each call and fills this view model directly. The
            // property change afterwards makes bindings read the sensor list again.
            ImportToCSVFile importICS = new ImportToCSVFile();
            importICS.ImportICSSensor(this);
            RaisePropertyChanged("ICSSensorCollections");
        }

        /// <summary>
        /// Returns true when the delete should go ahead. When delete confirmation is turned off
        /// globally, it returns true without asking. Otherwise only a Yes answer in the synopsis
        /// view model's dialog gives true.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {

            bool IsDeleteOperation = false; 
            {
                string Message = Translate.Translate("AreYouSureRefDelMsg").ToString();

                // The synopsis model is cast to its view model type, because the confirmation
                // dialog is shown from there.
                PersonalitySynopsisViewModel personalitySynopsisViewModel = CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;

                if (CommonFunctionalities.ShowDeleteConfirmation)
                {
                    if ((personalitySynopsisViewModel.DeleteConfirmShow(Message) == MessageBoxResult.Yes))
                    {
                        IsDeleteOperation = true;
                    }
                }
                else
                {
                    IsDeleteOperation = true;
                }
            }
            return IsDeleteOperation;
        }

        /// <summary>
        /// Adds ICS Appliance
        /// </summary>
        public void OnAddAppliance()
        {
            // The personality model creates the new appliance item against the options model and
            // its appliance collection, and the row wraps the returned item, so model and row
            // describe the same object.
            ICSApplianceItemViewModel l_freq = new ICSApplianceItemViewModel(CurrentPersonalityModel.AddCollections<ICSApplianceItemModel>(CurrentIncidentCommandOptionsModel, CurrentIncidentCommandOptionsModel.ICSApplianceCollection) as ICSApplianceItemModel);
            // The first row gets code 0. Later rows take the next code from the model's generator.
            if (ICSApplianceCollections.Count == 0)
            {
                l_freq.Code = 0;
            }
            else
            {
                l_freq.Code = _currentIncidentCommandOptionsModel.GenerateIDforAppliance();
            }
            // New rows start with an empty name for the user to fill in.
            l_freq.Appliance = "";
            ICSApplianceCollections.Add(l_freq);
            // The count and both flags are refreshed after the row is in the list, so the 64-row
            // limit sees the new total.
            ApplianceCount = _icsApplianceCollections.Count;

            NotifyOfPropertyChange(() => IsApplianceCountReached);
            RaisePropertyChanged("IsEnableToolBarButtonsforAppliance");
        }

        /// <summary>
        /// Removes ICS Appliance
        /// </summary>
        public void OnRemoveAppliance()
        {
            // Nothing is removed without a non-empty selection and confirmation. The count,
            // duplicate check and notifications below still run either way.
            if (_selectedAppliance != null && _selectedAppliance.Count > 0 && DeleteConfirmationDialogHandle())
            {                
                // For each selected row, the model item is removed through the personality model
                // first, then the row is disposed if it supports it, and finally it is taken out
                // of the visible list.
                foreach (var selection in _selectedAppliance)
                {
                    // ErrorObject need to be removed when deleting the row
                    CurrentPersonalityModel.RemoveOptionChildElement<ICSApplianceItemModel>(CurrentIncidentCommandOptionsModel, selection.CurrentICSApplianceItemModel, CurrentIncidentCommandOptionsModel.ICSApplianceCollection);
                    (selection as IDisposable)?.Dispose();
                    ICSApplianceCollections.Remove(selection);
                }                
            }

            // Re-synced after removal, so the count matches the list even when nothing was
            // deleted.
            ApplianceCount = _icsApplianceCollections.Count;

            // Removed duplicate code values
            _currentIncidentCommandOptionsModel.ValidateDuplicateCode();

            NotifyOfPropertyChange(() => IsApplianceCountReached);
            RaisePropertyChanged("IsEnableToolBarButtonsforAppliance");
        }

        public void ExportICSAppliance()
        {
            // Exports only the appliance table, selected by the ICSAppliances target.
            exportToCsvFile.HandleExportToCSVFile(ViewModelEnum.ICSAppliances);
        }

        public void ImportICSAppliance()
        {
            // A new importer fills the appliance rows. The change is then announced for the
            // appliance list.
            ImportToCSVFile importICS = new ImportToCSVFile();
            importICS.ImportICSAppliance(this);
            RaisePropertyChanged("ICSApplianceCollections");
        }

        /// <summary>
        /// Adds ICS seat
        /// </summary>
        public void OnAddSeat()
        {
            // Seats follow the appliance pattern. The personality model creates the item in the
            // seat collection, and the row wraps it.
            ICSSeatItemViewModel l_freq = new ICSSeatItemViewModel(CurrentPersonalityModel.AddCollections<ICSSeatItemModel>(CurrentIncidentCommandOptionsModel, CurrentIncidentCommandOptionsModel.ICSSeatCollection) as ICSSeatItemModel);
            // Code 0 for the first seat, and the model's seat generator for every later one.
            if (ICSSeatCollections.Count == 0)
            {
                l_freq.Code = 0;
            }
            else
            {
                l_freq.Code = _currentIncidentCommandOptionsModel.GenerateIDforSeat();
            }
            l_freq.Seat = "";
            ICSSeatCollections.Add(l_freq);
            SeatCount = _icsSeatCollections.Count;

            NotifyOfPropertyChange(() => IsSeatCountReached);
            RaisePropertyChanged("IsEnableToolBarButtonsforSeat");
        }

        /// <summary>
        /// Removes ICS Seat
        /// </summary>
        public void OnRemoveSeat()
        {
            // Needs a non-empty selection and a confirmed delete. Otherwise the loop is skipped,
            // but the count and duplicate check still run.
            if (_selectedSeat != null && _selectedSeat.Count > 0 && DeleteConfirmationDialogHandle())
            {                
                foreach (var selection in _selectedSeat)
                {
                    // The model item is removed before the row is disposed and taken out of
                    // ICSSeatCollections.
                    CurrentPersonalityModel.RemoveOptionChildElement<ICSSeatItemModel>(CurrentIncidentCommandOptionsModel, selection.CurrentICSSeatItemModel, CurrentIncidentCommandOptionsModel.ICSSeatCollection);
                    (selection as IDisposable)?.Dispose();
                    ICSSeatCollections.Remove(selection);
                }                
            }

            // Keeps SeatCount equal to the visible row count after any removal.
            SeatCount    = _icsSeatCollections.Count;

            // Removed duplicate code values
            _currentIncidentCommandOptionsModel.ValidateDuplicateCode();

            NotifyOfPropertyChange(() => IsSeatCountReached);
            RaisePropertyChanged("IsEnableToolBarButtonsforSeat");
        }

        public void ExportICSSeat()
        {
            // Exports only the seat table, selected by the ICSSeats target.
            exportToCsvFile.HandleExportToCSVFile(ViewModelEnum.ICSSeats);
        }

        public void ImportICSSeat()
        {
            // A new importer fills the seat rows. The change is then announced for the seat list.
            ImportToCSVFile importICS = new ImportToCSVFile();
            importICS.ImportICSSeat(this);
            RaisePropertyChanged("ICSSeatCollections");
        }

        #endregion

        /// <summary>
        /// Uses its own local exporter, not the shared field, to export the sensor table directly.
        /// </summary>
        private void ExportToCSVFileX() 
        {
            ExportToCSVFile exportToCsvFile = new ExportToCSVFile();
            exportToCsvFile.ExportIncidentCommandOptsICSSensor();
        }

        /// <summary>
        /// Unsubscribes from the event aggregator and releases the base resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed teardown: the unsubscribe runs in try so that base disposal still happens if
            // it throws.
            if (disposing)
            {
                try
                {
                    _eventAggregator.Unsubscribe(this);
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: only the base class cleanup runs, and the event aggregator is
                // not touched.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
