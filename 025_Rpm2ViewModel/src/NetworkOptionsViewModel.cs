/*
 * Presents a personality's network options as bindable properties for a view, and reads and writes
 * most of them straight through to a NetworkOptionsModel. Each pair of opposite radio-button
 * properties (such as DualControlEnable and DualControlDisable) is backed by one model flag. The
 * getter derives its value from that flag, and the setter writes the flag and raises change
 * notifications for both sides of the pair. The dual-control and speaker getters also update
 * IsDualControlEnabled and IsSpeakerControlEnabled as a side effect of being read. The siren-light
 * properties and ReceivedAudio exist only in fields. Both constructors obtain the model, then call
 * InitDefaultValues, and dispose the base if either step throws.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
namespace RPM2_ViewModel
{
  /// <summary>
  /// RaisePropertyChanged, NotifyOfPropertyChange, CurrentPersonalityModel, CurrentElement and
  /// Dispose are inherited members, and the three-argument constructor passes its arguments on to
  /// ErrorModelBase.
  /// </summary>
  [DefaultMember("Item")]
  public class NetworkOptionsViewModel : ErrorModelBase
  {
    /// <summary>
    /// The paired boolean fields are overwritten from the model each time their property is read,
    /// so they hold the last value seen rather than the stored setting.
    /// </summary>
    private bool _dualControlEnable;
    private bool _dualControlDisable;
    private bool _audioModeActive;
    private bool _audioModeParallel;
    private bool _switchingModeIndepen;
    private bool _switchingModeSlave;
    private bool _speakerEnable;
    private bool _speakerDisable;
    private bool _activeHigh;
    private bool _activeLow;
    private string _output;
    private string _receivedAudio;
    private bool _tXAudioBroadcast;
    private bool _isDualControlEnabled;
    private bool _isSpeakerControlEnabled;
    /// <summary>
    /// These four siren-light fields are the only storage for their properties; no code here copies
    /// them into the model.
    /// </summary>
    private bool _sirenLightControlUnitA;
    private bool _sirenLightControlUnitB;
    private bool _sirenLightConnectUnitA;
    private bool _sirenLightConnectUnitB;
    private List<string> _outputList;
    private List<string> _receivedAudioList;
    /// <summary>
    /// Assigned once by a constructor; every read-through property dereferences it.
    /// </summary>
    private NetworkOptionsModel _currentNetworkOptionsModel;

    public NetworkOptionsViewModel(
      PersonalityModel options,
      OptionsBase option,
      IDockAwareWindowManagers windowManager) : base(options, option, windowManager)
    {
      try
      {
        // Fetches the existing network options stored in the personality under the NetworkOptions
        // key rather than creating a new one.
        this._currentNetworkOptionsModel = options.GetOption<NetworkOptionsModel>(ViewModelEnum.NetworkOptions);
        this.InitDefaultValues();
      }
      catch
      {
        // Releases whatever the base constructor set up, then rethrows the original exception with
        // its stack trace intact.
        base.Dispose(true);

        throw;
      }
    }

    public NetworkOptionsViewModel()
    {
      try
      {
        this._currentNetworkOptionsModel =
          this.CurrentPersonalityModel.CreateOption<NetworkOptionsModel>(ViewModelEnum.NetworkOptions);
        // The newly created option is left without a link back to the personality it was created
        // from.
        this._currentNetworkOptionsModel.CurrentPersonalityModel = null;
        // Makes the new model the base class's current element.
        this.CurrentElement = this._currentNetworkOptionsModel;
        this.InitDefaultValues();
      }
      catch
      {
        base.Dispose(true);

        throw;
      }
    }
    /// <summary>
    /// Called only from Dispose(true), before base disposal.
    /// </summary>
    private void ReleaseResources() { }

    public bool DualControlEnable
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Reading this when the flag is true sets IsDualControlEnabled to true. The false case is
        // left to the DualControlDisable getter, which sets it to false when the flag is clear.
        int selected = this.CurrentNetworkOptionsModel.DualControlEnable ? 1 : 0;
        this._dualControlEnable = selected != 0;
        if (selected != 0)
          IsDualControlEnabled = true;
        return this._dualControlEnable;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._dualControlEnable = value;
        if (value)
        {
          IsDualControlEnabled = true;
          this._dualControlDisable = false;
        }
        // Setting false only writes the model flag. IsDualControlEnabled is then cleared when a
        // bound control re-reads DualControlDisable after the notifications below.
        this.CurrentNetworkOptionsModel.DualControlEnable = this._dualControlEnable;
        this.RaisePropertyChanged("DualControlEnable");
        this.RaisePropertyChanged("DualControlDisable");
        this.RaisePropertyChanged("IsDualControlEnabled");
      }
    }

    public bool DualControlDisable
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.DualControlEnable ? 0 : 1;
        this._dualControlDisable = selected != 0;
        if (selected != 0)
          IsDualControlEnabled = false;
        return this._dualControlDisable;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._dualControlDisable = value;
        if (value)
        {
          IsDualControlEnabled = false;
          this._dualControlEnable = false;
        }
        // The model keeps a single flag, so the value is inverted. Setting DualControlDisable to
        // true stores false, and setting it to false stores true and turns dual control on.
        this.CurrentNetworkOptionsModel.DualControlEnable = !this._dualControlDisable;
        this.RaisePropertyChanged("IsDualControlEnabled");
        this.RaisePropertyChanged("DualControlDisable");
        this.RaisePropertyChanged("DualControlEnable");
      }
    }

    public bool AudioModeActive
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.AudioModeActive ? 1 : 0;
        this._audioModeActive = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._audioModeActive = value;
        // Clearing the partner field does not change what its getter returns, because that getter
        // recomputes from the model. The two notifications make both bound controls re-read.
        if (value)
          this._audioModeParallel = false;
        this.CurrentNetworkOptionsModel.AudioModeActive = value;
        this.RaisePropertyChanged("AudioModeParallel");
        this.RaisePropertyChanged("AudioModeActive");
      }
    }

    public bool AudioModeParallel
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // The inverse of the same model flag, so exactly one of AudioModeActive and
        // AudioModeParallel is true at any time.
        int selected = this.CurrentNetworkOptionsModel.AudioModeActive ? 0 : 1;
        this._audioModeParallel = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._audioModeParallel = value;
        if (value)
          this._audioModeActive = false;
        this.CurrentNetworkOptionsModel.AudioModeActive = !value;
        this.RaisePropertyChanged("AudioModeParallel");
        this.RaisePropertyChanged("AudioModeActive");
      }
    }

    public bool SwitchingModeIndepen
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.SwitchingModeIndepen ? 1 : 0;
        this._switchingModeIndepen = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._switchingModeIndepen = value;
        if (value)
          this._switchingModeSlave = false;
        this.CurrentNetworkOptionsModel.SwitchingModeIndepen = value;
        this.RaisePropertyChanged("SwitchingModeIndepen");
        this.RaisePropertyChanged("SwitchingModeSlave");
      }
    }

    public bool SwitchingModeSlave
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Same inversion as AudioModeParallel, applied to the SwitchingModeIndepen flag.
        int selected = this.CurrentNetworkOptionsModel.SwitchingModeIndepen ? 0 : 1;
        this._switchingModeSlave = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._switchingModeSlave = value;
        if (value)
          this._switchingModeIndepen = false;
        this.CurrentNetworkOptionsModel.SwitchingModeIndepen = !value;
        this.RaisePropertyChanged("SwitchingModeSlave");
        this.RaisePropertyChanged("SwitchingModeIndepen");
      }
    }

    /// <summary>
    /// Plain field-backed property with a notification; it is unaffected by the model.
    /// </summary>
    public bool SirenLightControlUnitA
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._sirenLightControlUnitA; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._sirenLightControlUnitA = value;
        this.RaisePropertyChanged("SirenLightControlUnitA");
      }
    }

    public bool SirenLightControlUnitB
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._sirenLightControlUnitB; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._sirenLightControlUnitB = value;
        this.RaisePropertyChanged("SirenLightControlUnitB");
      }
    }

    public bool SirenLightConnectUnitA
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._sirenLightConnectUnitA; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._sirenLightConnectUnitA = value;
        this.RaisePropertyChanged("SirenLightConnectUnitA");
      }
    }

    public bool SirenLightConnectUnitB
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._sirenLightConnectUnitB; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._sirenLightConnectUnitB = value;
        this.RaisePropertyChanged("SirenLightConnectUnitB");
      }
    }

    public bool SpeakerEnable
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Same pattern as DualControlEnable: a true flag sets IsSpeakerControlEnabled, and the
        // SpeakerDisable getter clears it.
        int selected = this.CurrentNetworkOptionsModel.SpeakerEnable ? 1 : 0;
        this._speakerEnable = selected != 0;
        if (selected != 0)
          IsSpeakerControlEnabled = true;
        return this._speakerEnable;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._speakerEnable = value;
        if (value)
        {
          IsSpeakerControlEnabled = true;
          this._speakerDisable = false;
        }
        this.CurrentNetworkOptionsModel.SpeakerEnable = this._speakerEnable;
        this.RaisePropertyChanged("IsSpeakerControlEnabled");
        this.RaisePropertyChanged("SpeakerEnable");
        this.RaisePropertyChanged("SpeakerDisable");
      }
    }

    public bool SpeakerDisable
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.SpeakerEnable ? 0 : 1;
        this._speakerDisable = selected != 0;
        if (selected != 0)
          IsSpeakerControlEnabled = false;
        return this._speakerDisable;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._speakerDisable = value;
        if (value)
        {
          IsSpeakerControlEnabled = false;
          this._speakerEnable = false;
        }
        // Inverts into the single SpeakerEnable flag, so setting SpeakerDisable to true stores
        // false.
        this.CurrentNetworkOptionsModel.SpeakerEnable = !this._speakerDisable;
        this.RaisePropertyChanged("IsSpeakerControlEnabled");
        this.RaisePropertyChanged("SpeakerDisable");
        this.RaisePropertyChanged("SpeakerEnable");
      }
    }

    public bool ActiveHigh
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // ActiveHigh and ActiveLow share the model's ActiveHigh flag the same way the audio-mode
        // pair does.
        int selected = this.CurrentNetworkOptionsModel.ActiveHigh ? 1 : 0;
        this._activeHigh = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._activeHigh = value;
        if (value)
          this._activeLow = false;
        this.CurrentNetworkOptionsModel.ActiveHigh = value;
        this.RaisePropertyChanged("ActiveHigh");
        this.RaisePropertyChanged("ActiveLow");
      }
    }

    public bool ActiveLow
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.ActiveHigh ? 0 : 1;
        this._activeLow = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._activeLow = value;
        if (value)
          this._activeHigh = false;
        this.CurrentNetworkOptionsModel.ActiveHigh = !value;
        this.RaisePropertyChanged("ActiveLow");
        this.RaisePropertyChanged("ActiveHigh");
      }
    }

    public string Output
    {
      get
      {
        // Mirrors the model value into _output, so the "2" chosen by InitDefaultValues does not
        // appear here once the model holds a value.
        string output = this.CurrentNetworkOptionsModel.Output;
        this._output = output;
        return output;
      }
      set
      {
        // Depends on _speakerDisable as last written by a read or write of SpeakerEnable or
        // SpeakerDisable. For example, with that field true, "" or "0" is stored as "2", while "7"
        // is stored unchanged.
        if (this._speakerDisable && (value == "0" || string.IsNullOrEmpty(value)))
          value = "2";
        this._output = value;
        this.CurrentNetworkOptionsModel.Output = value;
        this.RaisePropertyChanged(nameof (Output));
      }
    }

    public string ReceivedAudio
    {
      // Kept only in the field, starting at "Selected"; the model is never updated.
      get { return this._receivedAudio; }
      set
      {
        this._receivedAudio = value;
        this.RaisePropertyChanged("ReceivedAudio");
      }
    }

    public bool TXAudioBroadcast
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        int selected = this.CurrentNetworkOptionsModel.TXAudioBroadcast ? 1 : 0;
        this._tXAudioBroadcast = selected != 0;
        return selected != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._tXAudioBroadcast = value;
        this.CurrentNetworkOptionsModel.TXAudioBroadcast = value;
        this.RaisePropertyChanged("TXAudioBroadcast");
      }
    }

    /// <summary>
    /// Left out of YAML serialization and raised through NotifyOfPropertyChange; it is driven by
    /// the dual-control getters and setters.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsDualControlEnabled
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._isDualControlEnabled; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._isDualControlEnabled = value;
        this.NotifyOfPropertyChange("IsDualControlEnabled");
      }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsSpeakerControlEnabled
    {
      [return: MarshalAs(UnmanagedType.U1)] get { return this._isSpeakerControlEnabled; }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this._isSpeakerControlEnabled = value;
        this.NotifyOfPropertyChange("IsSpeakerControlEnabled");
      }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsSirenLightEnabled
    {
      // Always returns false, so any binding to it sees the siren-light section as disabled.
      [return: MarshalAs(UnmanagedType.U1)] get { return false; }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsSupportedRadioType
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // True only when the active radio type's RadioID equals the integer value of one specific
        // Radios member. The chained access throws if any object in the chain is null.
        return this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID ==
               Convert.ToInt32(Radios.RF5300K_TRUNK);
      }
    }

    /// <summary>
    /// Holds the choices offered for Output. Replacing the list raises no notification.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public List<string> OutputList
    {
      get { return this._outputList; }
      set { this._outputList = value; }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public List<string> ReceivedAudioList
    {
      get { return this._receivedAudioList; }
      set { this._receivedAudioList = value; }
    }

    /// <summary>
    /// Has no setter, so the model can only be replaced through the constructors.
    /// </summary>
    public NetworkOptionsModel CurrentNetworkOptionsModel
    {
      get { return this._currentNetworkOptionsModel; }
    }

    /// <summary>
    /// Adds nothing beyond the base deactivation.
    /// </summary>
    public override void ViewModelDeactivate()
    {
      base.ViewModelDeactivate();
    }

    private void InitDefaultValues()
    {
      // The Output choices are "1", "2" and "7". Index 1 selects "2" as the initial field value.
      this._outputList = new List<string>();
      this._outputList.Add("1");
      this._outputList.Add("2");
      this._outputList.Add("7");
      this._output = this._outputList[1];
      this._receivedAudioList = new List<string>();
      this._receivedAudioList.Add("Summed");
      this._receivedAudioList.Add("F.C.F.S");
      this._receivedAudioList.Add("Selected");
      // Index 2 of "Summed", "F.C.F.S" and "Selected" makes "Selected" the default received-audio
      // choice.
      this._receivedAudio = this._receivedAudioList[2];
      // Unit A starts connected and controlling, and unit B starts with both false.
      this._sirenLightConnectUnitA = true;
      this._sirenLightConnectUnitB = false;
      this._sirenLightControlUnitA = true;
      this._sirenLightControlUnitB = false;
    }

    /// <summary>
    /// With disposing true, base.Dispose(true) runs in finally so it happens even if the local cleanup
    /// throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(
      [MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (!disposing)
      {
        // With disposing false only the base is called and no local cleanup runs.
        base.Dispose(false);
      }
      else
      {
        try
        {
          // Local cleanup runs before the base teardown, and the finally block ensures the base
          // still runs if it throws.
          this.ReleaseResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
    }
  }
}
