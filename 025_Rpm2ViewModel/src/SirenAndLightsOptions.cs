/*
 * Wraps one SirenAndLightsModel entry for binding in the siren and lights grid. Function,
 * FunctionTemp, Siren, Mode, Light1 to Light9 and Cancel read and write straight through to that
 * model; FunctionXG75M is kept only in a backing field. SetDefaultValues, run by every
 * constructor, builds the translated choice lists that the drop-downs offer. The owning view model
 * sets _validationflag while it seeds a row, which changes how the function setters announce
 * changes. The copy constructor shares the source's model, copies its fields and error state, and
 * publishes itself on the event aggregator whenever its error count changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Caliburn;
using Caliburn.Micro;
using System.Windows;
using System.Yaml.Serialization;
using RPM2_Utilities;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Windows.Threading;
using System.Media;

namespace RPM2_ViewModel
{
/// <summary>
/// Contains the business logic for config data elements
/// </summary>
public class SirenAndLightsOptions : ErrorModelBase
{
       #region Local Variables

    /// <summary>
    /// While true, the Function, FunctionTemp and FunctionXG75M setters call NotifyOfPropertyChange
    /// instead of RaisePropertyChanged; SirenAndLightsOptionsViewModel sets it only while it seeds
    /// each row and clears it afterwards.
    /// </summary>
    public bool _validationflag;

    /// <summary>
    /// Three choice lists with the same ten entries in the same order; the view model seeds row i
    /// with entry i, so their count and order must stay in step with the ten rows it builds.
    /// </summary>
    private List<string> _functionList;
    private List<string> _functionTempList;
    private List<string> _functionXG75MList;

    private string _function;
    private string _functionTemp;
    /// <summary>
    /// The only store for FunctionXG75M; unlike the other values it never reaches the
    /// SirenAndLightsModel.
    /// </summary>
    private string _functionXG75M;

    private bool _isEditable;
    private List<string> _sirenList;
    private string _siren;

    private List<string> _modeList;
    private string _mode;

    private bool _light1;
    private bool _light2;
    private bool _light3;
    private bool _light4;
    private bool _light5;
    private bool _light6;
    private bool _light7;
    private bool _light8;
    private bool _light9;
    private bool _cancel;

    /// <summary>
    /// The entry that every pass-through property reads and writes; it is set only by the
    /// constructors, and there is no setter, so pointing a row at another entry takes a new
    /// instance.
    /// </summary>
    private SirenAndLightsModel _currentSirenAndLightsModel;
    #endregion

    #region Constructors

    /// <summary>
    /// Constructor to create a new SirenAndLightsOptions.
    /// </summary>    
    public SirenAndLightsOptions(SirenAndLightsModel sirenLights)
        : base(sirenLights)
    {
        _currentSirenAndLightsModel = sirenLights;
        // Rebuilds the lists and resets the _functionXG75M, _siren and _mode fields, but leaves
        // the model alone, so an existing entry keeps its saved Function, Siren, lights and other
        // values.
        SetDefaultValues();
    }

    /// <summary>
    /// Copy constructor used when cloning an entry. It copies the backing fields and shares the
    /// source's model, which Function, FunctionTemp, Siren, Mode and the lights read from.
    /// </summary>
    public SirenAndLightsOptions(SirenAndLightsOptions original)
        : base(original)
    {
        // Wires error-count changes to ErrCountChanged, which publishes this row; the aggregator
        // it needs is assigned on the next line.
        IsErrorCountChanged += ErrCountChanged;
        // Reads the aggregator from the current personality view model, so that static must
        // already be set or this line throws a NullReferenceException.
        _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;

        _currentSirenAndLightsModel = original._currentSirenAndLightsModel;
        // Runs before the field copies because it overwrites _functionXG75M, _siren and _mode with
        // first-entry defaults; copying afterwards keeps the source's values.
        SetDefaultValues();
        _function = original._function;
        _functionTemp = original._functionTemp;
        _functionXG75M = original._functionXG75M;
        _siren = original._siren;
        _mode = original._mode;

        _light1 = original._light1;
        _light2 = original._light2;
        _light3 = original._light3;
        _light4 = original._light4;
        _light5 = original._light5;
        _light6 = original._light6;
        _light7 = original._light7;
        _light8 = original._light8;
        _light9 = original._light9;
        _cancel = original._cancel;

        _isEditable = original._isEditable;

        // Takes over the source's errors by its guid, after which SetDefaultErrorFields re-labels
        // the panel fields with this instance's Guid.
        CopyErrorFromParent(original._guid, this);
        SetDefaultErrorFields();
        // Siren and Mode read the shared model, so these notices make bound controls show its
        // current values.
        NotifyOfPropertyChange("Siren");
        NotifyOfPropertyChange("Mode");
        _errorPanelFields._additionalErrorString = original._errorPanelFields._additionalErrorString;
    }

    /// <summary>
    /// Constructor for creating clone.
    /// </summary>
    public SirenAndLightsOptions()
    {
        // Builds the lists first, then asks the personality model for a new options model and adds
        // one SirenAndLightsModel to its list to serve as this row's entry.
        SetDefaultValues();
        SirenAndLightsModel sirenandlghtmodel;
        SirenAndLightsOptionsModel sirenandlghtoptionmodel = CurrentPersonalityModel.CreateOption<SirenAndLightsOptionsModel>(ViewModelEnum.SirenAndLightsOptions);
        // If CreateOption returns null, no entry is attached and any model-backed getter such as
        // Function throws a NullReferenceException.
        if (sirenandlghtoptionmodel != null)
        {
            // The `as` cast yields null when AddCollections returns some other type, and the next
            // line would then throw.
            sirenandlghtmodel = CurrentPersonalityModel.AddCollections<SirenAndLightsModel>(sirenandlghtoptionmodel, sirenandlghtoptionmodel.SirenAndLightList) as SirenAndLightsModel;
            _currentSirenAndLightsModel = sirenandlghtmodel;
            // Detaches the new entry from the personality model and makes it this row's
            // CurrentElement.
            sirenandlghtmodel.CurrentPersonalityModel = null;
            CurrentElement = _currentSirenAndLightsModel;
        }
    }

    /// <summary>
    /// Creates new lists on each call rather than clearing the old ones, so a list obtained earlier
    /// keeps its old contents, and each entry is translated at call time so it follows the current
    /// language.
    /// </summary>
    public void SetDefaultValues()
    {
        _functionList = new List<string>();
        _functionList.Add(Translate.Translate("Wail").ToString());
        _functionList.Add(Translate.Translate("Yelp").ToString());
        _functionList.Add(Translate.Translate("SirenLight1").ToString());
        _functionList.Add(Translate.Translate("SirenLight2").ToString());
        _functionList.Add(Translate.Translate("SirenLight3").ToString());
        _functionList.Add(Translate.Translate("SirenLight4").ToString());
        _functionList.Add(Translate.Translate("SirenLight5").ToString());
        _functionList.Add(Translate.Translate("SirenLight6").ToString());
        _functionList.Add(Translate.Translate("SirenLight7").ToString());
        _functionList.Add(Translate.Translate("SirenLight8").ToString());

        _functionTempList = new List<string>();
        _functionTempList.Add(Translate.Translate("Wail").ToString());
        _functionTempList.Add(Translate.Translate("Yelp").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight1").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight2").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight3").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight4").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight5").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight6").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight7").ToString());
        _functionTempList.Add(Translate.Translate("SirenLight8").ToString());

        _functionXG75MList = new List<string>();
        _functionXG75MList.Add(Translate.Translate("Wail").ToString());
        _functionXG75MList.Add(Translate.Translate("Yelp").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight1").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight2").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight3").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight4").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight5").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight6").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight7").ToString());
        _functionXG75MList.Add(Translate.Translate("SirenLight8").ToString());
        // Index 0 is Translate("Wail"); the last line of this method assigns the same text again.
        _functionXG75M = _functionXG75MList[0];

        _sirenList = new List<string>();
        _sirenList.Add(Translate.Translate("Disable").ToString());
        _sirenList.Add(Translate.Translate("Wail").ToString());
        _sirenList.Add(Translate.Translate("Yelp").ToString());
        _sirenList.Add(Translate.Translate("Manual").ToString());
        _sirenList.Add(Translate.Translate("HiLow").ToString());
        _sirenList.Add(Translate.Translate("AirHorn").ToString());
        // Defaults the backing fields to the first entries, Disable for the siren and Toggle for
        // the mode.
        _siren = _sirenList[0];

        _modeList = new List<string>();
        _modeList.Add(Translate.Translate("Toggle").ToString());
        _modeList.Add(Translate.Translate("Momentary").ToString());
        _modeList.Add(Translate.Translate("Time").ToString());
        _mode = _modeList[0];
        _functionXG75M = Translate.Translate("Wail").ToString();
    }

    #endregion //Constructors

    #region Methods

    /// <summary>
    /// Sets the default values for the error fields defined in IErrorDataModel interface.
    /// </summary>
    public virtual void SetDefaultErrorFields()
    {
        // The trace calls read PersonalityDistributor._currentPersViewModel.Name, so the current
        // personality view model must be set before this runs.
        Logger.TraceEnterMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptions", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
        _errorPanelFields.Element = "Siren And Lights";
        _errorPanelFields.Name = "Siren And Lights";
        // Links the error panel entry to this row's Guid, with no child object.
        _errorPanelFields.Guid = this.Guid;
        _errorPanelFields.ChildGuid = "";
        _errorPanelFields.ErrChildObject = null;
        Logger.TraceExitMethod(Logger.ScreenType.ViewModel, "SirenAndLightsOptions", PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()");
    }
    #endregion//Methods

    #region Properties

    public List<string> FunctionList
    {
        get { return _functionList; }
        set { _functionList = value; }
    }

    /// <summary>
    /// Reads and writes the model's Function; the view model seeds a row only when this getter
    /// returns null.
    /// </summary>
    public string Function
    {
        get { return CurrentSirenAndLightsModel.Function; }
        set
        {
            // Null is stored as an empty string, so this setter never writes null into the model
            // and a cleared value is not re-seeded the next time the view model is built.
            if (value == null)
            {
                value = string.Empty;
            }
            CurrentSirenAndLightsModel.Function = value;
            // Chooses the notification call by _validationflag; FunctionTemp and FunctionXG75M use
            // the same rule.
            if (_validationflag)
            {
                NotifyOfPropertyChange("Function");
            }
            else
            {
                RaisePropertyChanged("Function");
            }
        }
    }

    public List<string> FunctionTempList
    {
        get { return _functionTempList; }
        set { _functionTempList = value; }
    }

    public string FunctionTemp
    {
        get { return _currentSirenAndLightsModel.FunctionTemp; }
        set
        {
            if (value == null)
            {
                value = string.Empty;
            }
            _currentSirenAndLightsModel.FunctionTemp = value;
            if (_validationflag)
            {
                NotifyOfPropertyChange("FunctionTemp");
            }
            else
            {
                RaisePropertyChanged("FunctionTemp");
            }
        }
    }

    /// <summary>
    /// Excluded from YAML serialization, unlike FunctionList and FunctionTempList.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public List<string> FunctionXG75MList
    {
        get { return _functionXG75MList; }
        set { _functionXG75MList = value; }
    }

    /// <summary>
    /// Backed only by _functionXG75M, with no null-to-empty step, so a value set here lasts only as
    /// long as this instance.
    /// </summary>
    public string FunctionXG75M
    {
        get { return _functionXG75M; }
        set
        {
            _functionXG75M = value;
            if (_validationflag)
            {
                NotifyOfPropertyChange("FunctionXG75M");
            }
            else
            {
                RaisePropertyChanged("FunctionXG75M");
            }
        }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsEditable
    {
        get
        {
            // Returns true whatever the setter stored; the setter still records the value and
            // raises IsEditable.
            return true;
        }
        set
        {
            _isEditable = value;
            NotifyOfPropertyChange("IsEditable");
        }
    }

    public List<string> SirenList
    {
        get { return _sirenList; }
        set { _sirenList = value; }
    }

    /// <summary>
    /// Siren and Mode pass null through unchanged and always use RaisePropertyChanged, whatever
    /// _validationflag holds.
    /// </summary>
    public string Siren
    {
        get { return CurrentSirenAndLightsModel.Siren; }
        set
        {
            CurrentSirenAndLightsModel.Siren = value;
            RaisePropertyChanged("Siren");
        }
    }

    public List<string> ModeList
    {
        get { return _modeList; }
        set { _modeList = value; }
    }

    public string Mode
    {
        get { return CurrentSirenAndLightsModel.Mode; }
        set
        {
            CurrentSirenAndLightsModel.Mode = value;
            RaisePropertyChanged("Mode");
        }
    }

    /// <summary>
    /// Light1 to Light9 and Cancel each write the matching model flag, then raise their own name.
    /// </summary>
    public bool Light1
    {
        get { return CurrentSirenAndLightsModel.Light1; }
        set
        {
            CurrentSirenAndLightsModel.Light1 = value;
            RaisePropertyChanged("Light1");
        }
    }

    public bool Light2
    {
        get { return CurrentSirenAndLightsModel.Light2; }
        set
        {
            CurrentSirenAndLightsModel.Light2 = value;
            RaisePropertyChanged("Light2");
        }
    }

    public bool Light3
    {
        get { return CurrentSirenAndLightsModel.Light3; }
        set
        {
            CurrentSirenAndLightsModel.Light3 = value;
            RaisePropertyChanged("Light3");
        }
    }

    public bool Light4
    {
        get { return CurrentSirenAndLightsModel.Light4; }
        set
        {
            CurrentSirenAndLightsModel.Light4 = value;
            RaisePropertyChanged("Light4");
        }
    }

    public bool Light5
    {
        get { return CurrentSirenAndLightsModel.Light5; }
        set
        {
            CurrentSirenAndLightsModel.Light5 = value;
            RaisePropertyChanged("Light5");
        }
    }

    public bool Light6
    {
        get { return CurrentSirenAndLightsModel.Light6; }
        set
        {
            CurrentSirenAndLightsModel.Light6 = value;
            RaisePropertyChanged("Light6");

        }
    }

    public bool Light7
    {
        get { return CurrentSirenAndLightsModel.Light7; }
        set
        {
            CurrentSirenAndLightsModel.Light7 = value;
            RaisePropertyChanged("Light7");
        }
    }

    public bool Light8
    {
        get { return CurrentSirenAndLightsModel.Light8; }
        set
        {
            CurrentSirenAndLightsModel.Light8 = value;
            RaisePropertyChanged("Light8");
        }
    }

    public bool Light9
    {
        get { return CurrentSirenAndLightsModel.Light9; }
        set
        {
            CurrentSirenAndLightsModel.Light9 = value;
            RaisePropertyChanged("Light9");
        }
    }

    public bool Cancel
    {
        get { return CurrentSirenAndLightsModel.Cancel; }
        set
        {
            CurrentSirenAndLightsModel.Cancel = value;
            RaisePropertyChanged("Cancel");
        }
    }

    /// <summary>
    /// Encapsulates the CurrentSirenAndLightsModel
    /// </summary>
    public SirenAndLightsModel CurrentSirenAndLightsModel
    {
        get
        {
            return _currentSirenAndLightsModel;
        }
    }

    /// <summary>
    /// Publishes this row on the aggregator, which SirenAndLightsOptionsViewModel can handle as an
    /// IHandle of this type; only the copy constructor subscribes it.
    /// </summary>
    private void ErrCountChanged(object sender, EventArgs e)
    {
        //Publish event message
        _eventAggregator.Publish(this);
    }
    #endregion //Properties
}
}
