/*
 * Shows a personality's siren and lights option as ten SirenAndLightsOptions rows built over the
 * SirenAndLightList of its SirenAndLightsOptionsModel. The main constructor adds ten entries when
 * that list is empty, wraps each one, and fills a missing Function or FunctionTemp from the entry
 * at the row's own index in the choice lists. Radio-type properties read the active radio ID from
 * the personality synopsis to decide which controls apply, and UpdateView raises RadioChanged with
 * the XL mobile check. Adding a radio band split raises HideEvent and repeats that check. On
 * deactivation every row is deactivated before the row subscriptions are removed in bulk.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn;
using Caliburn.Micro;
using System.Windows;
using System.Yaml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
/// <summary>
/// Contains the business logic for siren and lights options
/// </summary>
public class SirenAndLightsOptionsViewModel : ErrorModelBase, IHandle<SirenAndLightsOptions>
{
    #region Events

    /// <summary>
    /// Event HideEvent to show or hide the options screen based on radio selections
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public virtual event EventHandler HideEvent;

    /// <summary>
    /// Event to check any changes in radio and show or hide the options screen
    /// </summary>
    public event SirenScreenUpdateDelegate RadioChanged;

    /// <summary>
    /// Copies the delegate to a local first so an unsubscribe between the null check and the call
    /// cannot leave a null handler to invoke.
    /// </summary>
    protected virtual void OnHideEvent(object sender, EventArgs e)
    {
        EventHandler handler = HideEvent;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void OnRadioChanged(bool isXLMobile)
    {
        SirenScreenUpdateDelegate handler = RadioChanged;
        if (handler != null)
        {
            handler(isXLMobile);
        }
    }
    #endregion

    #region Local Variables

    /// <summary>
    /// Created only by the parameterless constructor; the main constructor leaves it null.
    /// </summary>
    private ObservableCollection<object> _selectedSirenAndLights;
    private ObservableCollection<object> _sirenAndLightsList;

    private string _timeOut;
    private SirenAndLightsOptionsModel _currentSirenAndLightsOptionsModel;
    #endregion

    #region Constructors

    /// <summary>
    /// This constructor will instantiate all the SirenAndLightsOptions objects that are part of this View Model from the SirenAndLightsOptionsModel
    /// </summary>
    public SirenAndLightsOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers _windowManager) : base(model, option, _windowManager)
    {
        try
        {
            // If GetOption returns null, the next step throws, and the catch below logs it and
            // rethrows.
            _currentSirenAndLightsOptionsModel = model.GetOption<SirenAndLightsOptionsModel>(ViewModelEnum.SirenAndLightsOptions);

            _sirenAndLightsList = new ObservableCollection<object>();
            // Entries are added only when the list is empty; the row loop below expects at least
            // ten, so a list holding one to nine entries throws ArgumentOutOfRangeException, which
            // is logged and rethrown.
            if (_currentSirenAndLightsOptionsModel.SirenAndLightList.Count <= 0)
            {
                // Ten entries match the ten items in each function choice list, which the row loop
                // indexes by i.
                for (int i = 0; i < 10; i++)
                {
                    CurrentPersonalityModel.AddCollections<SirenAndLightsModel>(_currentSirenAndLightsOptionsModel, _currentSirenAndLightsOptionsModel.SirenAndLightList);
                }
            }
            for (int i = 0; i < 10; i++)
            {
                // The `as` cast passes null to the constructor when an entry is not a
                // SirenAndLightsModel.
                SirenAndLightsOptions _sirenModel = new SirenAndLightsOptions(_currentSirenAndLightsOptionsModel.SirenAndLightList[i] as SirenAndLightsModel);
                // Raised only while seeding so these assignments use NotifyOfPropertyChange; it is
                // cleared after the row is added, so later edits use RaisePropertyChanged.
                _sirenModel._validationflag = true;
                // Only a null value is seeded, so saved choices survive; for example row i = 2
                // with no Function gets FunctionList[2], the translated SirenLight1.
                if (_sirenModel.Function == null)
                {
                    _sirenModel.Function = _sirenModel.FunctionList[i];
                }
                if (_sirenModel.FunctionTemp == null)
                {
                    _sirenModel.FunctionTemp = _sirenModel.FunctionTempList[i];
                }
                // Always overwritten because FunctionXG75M is not saved in the model; row i always
                // shows entry i.
                _sirenModel.FunctionXG75M = _sirenModel.FunctionXG75MList[i];
                _sirenAndLightsList.Add(_sirenModel);
                _sirenModel._validationflag = false;
            }
            // UpdateView ignores its argument and works out the XL mobile flag itself.
            UpdateView(false);
            NotifyOfPropertyChange("IsXLMobileSelected");
        }
        catch (Exception)
        {
            Logger.Error(Logger.ScreenType.ViewModel, "SirenAndLightsOptionsViewModel", "SirenAndLightsOptionsViewModel()", "throw Exception");
            // A bare throw keeps the original stack trace after logging.
            throw;
        }
    }

    /// <summary>
    /// This is the parameterless constructor for this ViewModel. This constructor will instantiate the SirenAndLightsOptionsModel
    /// and a new collection of SirenAndLightsOptions.
    /// </summary>
    public SirenAndLightsOptionsViewModel()
    {
        Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptionsViewModel", "SirenAndLightsOptionsViewModel()");
        // The local shadows the field, so the field is set through this.
        SirenAndLightsOptionsModel _currentSirenAndLightsOptionsModel = CurrentPersonalityModel.CreateOption<SirenAndLightsOptionsModel>(ViewModelEnum.SirenAndLightsOptions);
        this._currentSirenAndLightsOptionsModel = _currentSirenAndLightsOptionsModel;
        // Detaches the new options model from the personality model before it becomes
        // CurrentElement.
        _currentSirenAndLightsOptionsModel.CurrentPersonalityModel = null;
        CurrentElement = this._currentSirenAndLightsOptionsModel;
        _sirenAndLightsList = new ObservableCollection<object>();
        _selectedSirenAndLights = new ObservableCollection<object>();
        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptionsViewModel", "SirenAndLightsOptionsViewModel()");
        // Needs CurrentPersonalityModel.PersonalitySynopsisModel and its ActiveRadioTypeBandSplit
        // to be set, or it throws.
        UpdateView(false);
        NotifyOfPropertyChange("IsXLMobileSelected");
    }

    #endregion // Constructor

    #region Methods

    /// <summary>
    /// A band split change hides the options screen and then re-runs the radio check so listeners
    /// can show the screen again.
    /// </summary>
    public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
    {
        this.OnHideEvent(null, null);
        UpdateView(false);
        NotifyOfPropertyChange("IsXLMobileSelected");
    }

    /// <summary>
    /// Handler for the SirenAndLightsOptions messages that a row's ErrCountChanged publishes; it
    /// only reads whether an open is in progress.
    /// </summary>
    public virtual void Handle(SirenAndLightsOptions sls)
    {
        bool _inOpeneration = PersonalityDistributor._currentPersViewModel.OpenInProgress;
    }

    /// <summary>
    /// Sets the default values for the error fields defined in IErrorDataModel interface.
    /// </summary>
    public virtual void SetDefaultErrorFields()
    {
        Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
        _errorPanelFields.Element = "Siren And Lights Options";
        _errorPanelFields.Name = "Siren And Lights Options";
        _errorPanelFields.Guid = this.Guid;
        _errorPanelFields.ChildGuid = "";
        _errorPanelFields.ErrChildObject = null;
        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
    }
    #endregion

    #region Properties

    public ObservableCollection<object> SirenAndLightsList
    {
        get { return _sirenAndLightsList; }
        set
        {
            _sirenAndLightsList = value;
            RaisePropertyChanged("SirenAndLightsList");
        }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public ObservableCollection<object> SelectedSirenAndLights
    {
        get { return _selectedSirenAndLights; }
        set
        {
            _selectedSirenAndLights = value;
            RaisePropertyChanged("SelectedSirenAndLights");
        }
    }

    /// <summary>
    /// Passes straight through to the options model's TimeOut.
    /// </summary>
    public string TimeOut
    {
        get { return CurrentSirenAndLightsOptionsModel.TimeOut; }
        set
        {
            CurrentSirenAndLightsOptionsModel.TimeOut = value;
            RaisePropertyChanged("TimeOut");
        }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsSupportedRadioType
    {
        get
        {
            // True for the XG75M, XL185P and XL200 radio IDs; unlike the two properties below, it
            // has no null checks on the synopsis chain.
            return ((CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio) ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio))) ? true : false;
        }
    }

    public bool IsFunctionEnableforEdit {
        get
        {
           // Null-guarded along the synopsis chain; true only when the active radio is XL185P.
           return ((CurrentPersonalityModel.PersonalitySynopsisModel != null)
                     && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
                     && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio))) ? true : false;
        }
    }


    [YamlSerialize(YamlSerializeMethod.Never)] 
    public bool IsXLMobileSelected
    {
        get
        {
            return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
        }
    }
    /// <summary>
    /// The parameter is unused; the flag raised matches IsXLMobileSelected.
    /// </summary>
    public void UpdateView(bool _isXLMobile)
    {
        bool _isWrongType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
        OnRadioChanged(_isWrongType);
    }

    public bool IsFunctionEnableforEditCH721
    {
        get
        {
            // Null-guarded like IsFunctionEnableforEdit, but true only for the XG75M radio ID.
            return ((CurrentPersonalityModel.PersonalitySynopsisModel != null)
                      && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
                      && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio))) ? true : false;
        }
    }
    public override void ViewModelDeactivate()
    {
        bool _success = false;
        // Each item is cast to SirenAndLightsOptions, so any other type in the list throws
        // InvalidCastException; with an empty list _success stays false and the bulk unsubscribe
        // is skipped.
        foreach (SirenAndLightsOptions item in SirenAndLightsList)
        {
            item.ViewModelDeactivate(true);
            _success = true;
        }

        if (_success)
            _eventAggregator.BulkUnSubscribe("SirenAndLightsOptions");

        // The base deactivation runs only after every row has been deactivated.
        base.ViewModelDeactivate();
    }

    /// <summary>
    /// Encapsulates the CurrentSirenAndLightsOptionsModel
    /// </summary>
    public SirenAndLightsOptionsModel CurrentSirenAndLightsOptionsModel
    {
        get
        {
            return _currentSirenAndLightsOptionsModel;
        }
    }

    public void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
    {
        int count = _sirenAndLightsList.Count;
    }
    #endregion //Properties
}
}
