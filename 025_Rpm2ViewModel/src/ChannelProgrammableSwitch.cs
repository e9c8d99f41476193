/*
 * View model for one channel programmable switch: it wraps a ChannelProgrammableSwitchModel and
 * exposes the switch's position, opcode, index target and voice annunciation audio for binding.
 * Setting Opcode drives most of the behaviour: choosing "SYSTEM/CHANNEL BANK" can, after a Yes/No
 * prompt, force every channel switch to that opcode with indexes 1, 2, 3 and so on, while other
 * opcodes clear the index. Each assignment revalidates the sibling switch models and publishes
 * this instance through the event aggregator. SelectedIndex turns a chosen system or zone view
 * model into its model, and the Handle methods re-run that setter when an aggregated system or
 * zone matches the current target. _validationflag marks a first Opcode assignment that skips
 * prompts and cross-switch work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.ComponentModel.Composition;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
  [DefaultMember("Item")]
  public partial class ChannelProgrammableSwitch : ErrorModelBase, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<P25TrunkSystem>, IHandle<Zone>, IHandle<VACFileChangeMode>
  {
    #region DataMembers
    /// <summary>
    /// While true, the next Opcode assignment takes the short path and clears this flag, the
    /// SelectedIndex getter returns _selectedIndex instead of the model's target, and AudioDataList
    /// raises NotifyOfPropertyChange rather than RaisePropertyChanged; the parameterless
    /// constructor and the channel bank cascade set it.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool _validationflag;
    [YamlSerialize(YamlSerializeMethod.Never)]
    public ObservableCollection<object> _indexList;
    private string _position;
    private string _opcode;
    private List<string> _opcodeList;
    private String _index;
    /// <summary>
    /// Keeps the raw value last given to SelectedIndex, such as a system or zone view model, while
    /// the model stores the converted model object; ValidateForUniqueIndex reads this field across
    /// switches.
    /// </summary>
    private Object _selectedIndex;
    /// <summary>
    /// Opcodes that ValidateSelectionForUniqueFeature rejects when this switch shares them with
    /// another of the first four channel switches.
    /// </summary>
    private List<string> _uniqueSelectionFeatures;
    private VoiceDataProgramInfo _audioData;
    private ObservableCollection<VoiceDataProgramInfo> _audioDataList;
    private ChannelProgrammableSwitchModel _currentChannelProgrammableSwitchModel;
    private bool _isValidationFlag = false;

    #endregion
    #region init
    /// <summary>
    /// Wraps an existing model, which base(model) also receives; if any step throws, the base is
    /// disposed with true before the exception is rethrown.
    /// </summary>
    public ChannelProgrammableSwitch(ChannelProgrammableSwitchModel model)
      : base(model)
    {
      try
      {
        _currentChannelProgrammableSwitchModel = model;

        _uniqueSelectionFeatures = new List<string> { "SCAN", "TALK-AROUND", "HIGH POWER TX", "LOW POWER TX", "KEYPAD LOCK", "RADIO LOCK", "BLUETOOTH" };

        // AudioData and SelectedAudioFile resolve the model's audio entry against this list by
        // Index, so it must be filled before those getters are read.
        _audioDataList = VoiceAnnunciationUtility.AudioFiles;
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }
    //Fresh copy of switch Model is created here . This is for Clone Command
    public ChannelProgrammableSwitch()
    {
      try
      {
        // CreateOption builds a ProgrammableSwitchesModel for the programmable switches view and
        // AddCollections derives a new channel switch model from it and its ChannelSwitches; if
        // CreateOption returns null, _currentChannelProgrammableSwitchModel stays null and every
        // getter that reads the model would throw.
        var overrideModel = CurrentPersonalityModel.CreateOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableSwitchesView);
        if (overrideModel != null)
        {
          _currentChannelProgrammableSwitchModel = CurrentPersonalityModel.AddCollections<ChannelProgrammableSwitchModel>(overrideModel, overrideModel.ChannelSwitches) as ChannelProgrammableSwitchModel;
          // The new model is detached from the personality by clearing its
          // CurrentPersonalityModel, and CurrentElement is pointed at it.
          CurrentChannelProgrammableSwitchModel.CurrentPersonalityModel = null;
          CurrentElement = _currentChannelProgrammableSwitchModel;
        }

        // Presetting channel bank and setting _validationflag makes the first Opcode assignment on
        // this copy go through the short branch, with no prompt and no changes to sibling
        // switches.
        _opcode = "SYSTEM/CHANNEL BANK";
        _validationflag = true;

        _uniqueSelectionFeatures = new List<string> { "SCAN", "TALK-AROUND", "HIGH POWER TX", "LOW POWER TX", "KEYPAD LOCK", "RADIO LOCK", "BLUETOOTH" };

        _audioDataList = VoiceAnnunciationUtility.AudioFiles;
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Stops the event aggregator from delivering ConvSystem, P25ConvSystem, P25TrunkSystem, Zone
    /// and VACFileChangeMode messages to this instance; Dispose calls it.
    /// </summary>
    private void UnsubscribeFromEvents()
    {
      _eventAggregator.Unsubscribe(this);
    }
    #endregion
    #region SetFeildsToDefault
    /// <summary>
    /// Fills the shared error panel fields so errors point at this switch: a fixed element label,
    /// the name from _position, this element's Guid and no child object.
    /// </summary>
    public virtual void SetDefaultErrorFields()
    {
      Logger.TraceEnterMethod(Logger.ScreenType.ProgrammableSwitchesView, "ChannelProgrammableSwitch", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });

      _errorPanelFields.Element = "Programmable Switches";
      _errorPanelFields.Name = _position;
      _errorPanelFields.Guid = Guid;
      _errorPanelFields.ChildGuid = "";
      _errorPanelFields.ErrChildObject = null;

      Logger.TraceExitMethod(Logger.ScreenType.ProgrammableSwitchesView, "ChannelProgrammableSwitch", new object[] { PersonalityDistributor._currentPersViewModel.Name, "SetDefaultErrorFields()" });

    }
    #endregion
    #region Handle

    /// <summary>
    /// Runs when the voice annunciation file changes: EnableVA is refreshed and the audio list is
    /// reloaded from VoiceAnnunciationUtility. With Update, a selected entry is re-pointed to the
    /// item with the same Index in the new list, so a selection with Index 5 becomes the new list's
    /// entry 5; with other modes the model keeps its old object, and the AudioData getter returns
    /// null unless an item in the new list has that Index.
    /// </summary>
    public virtual void Handle(VACFileChangeMode FileChangeMode)
    {
      Logger.TraceEnterMethod(Logger.ScreenType.ProgrammableSwitchesView, "ChannelProgrammableSwitch", new object[] { "Handle(VACFileChangeMode)" });

      this.RaisePropertyChanged("EnableVA");
      if (AudioData != null)
      {
        try
        {
          // The index is read before the list is replaced, because the AudioData getter resolves
          // against AudioDataList and may return another item or null once the list changes.
          var indexval = AudioData.Index;
          AudioDataList = VoiceAnnunciationUtility.AudioFiles;
          SelectedAudioFile = "";

          if (FileChangeMode == VACFileChangeMode.Update)
          {
            Logger.Debug(Logger.ScreenType.ProgrammableSwitchesView, "ChannelProgrammableSwitch", new object[] { "Handle(VACFileChangeMode)", "VACFileChangeMode::Update" });
            foreach (VoiceDataProgramInfo vdpg in AudioDataList)
            {
              if (vdpg.Index == indexval)
              {
                AudioData = vdpg;
                break;
              }
            }
          }
        }
        catch
        {
          throw;
        }
      }
      else
      {
        AudioDataList = VoiceAnnunciationUtility.AudioFiles;
      }
      Logger.TraceExitMethod(Logger.ScreenType.ProgrammableSwitchesView, "ChannelProgrammableSwitch", new object[] { "Handle(VACFileChangeMode)" });
    }

    /// <summary>
    /// Reassigning SelectedIndex to itself re-runs its setter, which converts the target to its
    /// model again, revalidates the index of every channel switch and raises the change; this only
    /// happens for a ZONE switch whose target equals the published zone.
    /// </summary>
    public virtual void Handle(Zone zone)
    {
      if (Opcode == "ZONE" && SelectedIndex != null)
      {
        if (SelectedIndex.Equals(zone))
          SelectedIndex = SelectedIndex; // if the changed system is present in index then of this instance then refresh the index
      }
    }
    /// <summary>
    /// Same refresh for a SYSTEM switch whose current target equals the published trunk system.
    /// </summary>
    public virtual void Handle(P25TrunkSystem sys)
    {
      if (Opcode == "SYSTEM" && SelectedIndex != null)
      {
        if (SelectedIndex.Equals(sys))
          SelectedIndex = SelectedIndex; // if the changed system is present in index then of this instance then refresh the index
      }
    }
    /// <summary>
    /// Same refresh for a SYSTEM switch whose current target equals the published P25 conventional
    /// system.
    /// </summary>
    public virtual void Handle(P25ConvSystem sys)
    {
      if (Opcode == "SYSTEM" && SelectedIndex != null)
      {
        if (SelectedIndex.Equals(sys))
          SelectedIndex = SelectedIndex; // if the changed system is present in index then of this instance then refresh the index
      }
    }
    /// <summary>
    /// Same refresh for a SYSTEM switch whose current target equals the published conventional
    /// system.
    /// </summary>
    public virtual void Handle(ConvSystem sys)
    {
      if (Opcode == "SYSTEM" && SelectedIndex != null)
      {
        if (SelectedIndex.Equals(sys))
          SelectedIndex = SelectedIndex; // if the changed system is present in index then of this instance then refresh the index
      }
    }

    #endregion
    #region properties
    /// <summary>
    /// Returns and sets the position of the programmable switch is at
    /// </summary>
    public string Position
    {
      get
      {
        return CurrentChannelProgrammableSwitchModel.Position;
      }
      set
      {

        // The value goes straight to the model; both notification methods are raised so listeners
        // on either mechanism see the change.
        CurrentChannelProgrammableSwitchModel.Position = value;
        NotifyOfPropertyChange("Position");
        RaisePropertyChanged("Position");
      }
    }

    /// <summary>
    /// Returns and sets the opcode that is assigned for programmable switch to do when the switch is pressed
    /// </summary>
    public string Opcode
    {
      get
      {
        return CurrentChannelProgrammableSwitchModel.Opcode;
      }
      set
      {
        // Short path: writes the opcode, converts the kept target for the new opcode, clears the
        // flag so later assignments take the full path, and validates only this model.
        if (_validationflag)
        {
          CurrentChannelProgrammableSwitchModel.Opcode = value;
          // The flag is still true here, so the getter returns _selectedIndex and the setter
          // converts it for the new opcode; after the flag is cleared the getter would return the
          // model's object instead.
          SelectedIndex = SelectedIndex;
          _validationflag = false;
          NotifyOfPropertyChange("Opcode");
          NotifyOfPropertyChange("IsIndexEnable");
          CurrentChannelProgrammableSwitchModel.ValidateOpcode();
        }
        else
        {
          // The owning ProgrammableSwitchesModel; its ChannelSwitches and VolumeSwitches are
          // revalidated below, so a model with no such parent would throw here.
          var parentModelRef = CurrentChannelProgrammableSwitchModel.ParentModel as ProgrammableSwitchesModel;

          // Channel bank gets special handling only while a personality is loaded; otherwise it
          // falls to the else branch and clears the index like any other opcode.
          if (value == "SYSTEM/CHANNEL BANK" && CurrentPersonalityModel != null)
          {
            if (parentModelRef.ChannelSwitches != null)
            {
              bool isnormalSwitch = false; //checks if any other switch is not channel bank
              // Looks for any other channel switch not yet on channel bank; the prompt is shown
              // only if one exists, since channel bank applies to all positions together.
              foreach (ChannelProgrammableSwitchModel swch in parentModelRef.ChannelSwitches)
              {
                if (swch != _currentChannelProgrammableSwitchModel)
                {
                  if (swch.Opcode != "SYSTEM/CHANNEL BANK")
                  {
                    isnormalSwitch = true;
                    break;
                  }
                }
              }

              if (isnormalSwitch) //some other switch is not channel bank
              {
                // On No the model keeps its old opcode, so the check below fails and only the
                // notifications, volume switch validation and publish follow.
                MessageBoxResult res = RPMMessageBox.Show("Selecting System/Channel Bank in one position will make other three positions also to System/Channel Bank. Do you want to proceed?", "System/Channel Bank", MessageBoxButton.YesNo);
                if (res == MessageBoxResult.Yes)
                {
                  _currentChannelProgrammableSwitchModel.Opcode = value;
                  // On Yes each channel switch view model in the parent view model, this one
                  // included, is put back on the short path and given channel bank with its
                  // 1-based position as Index, so four switches get "1", "2", "3" and "4".
                  var index = 1;
                  foreach (ChannelProgrammableSwitch chnlSw in ((ProgrammableSwitchesViewModel)ParentObject).ChannelSwitches)
                  {
                    chnlSw._validationflag = true;
                    chnlSw.Opcode = "SYSTEM/CHANNEL BANK";
                    chnlSw.Index = (index).ToString();
                    index++;
                  }
                }
              }
              else
                _currentChannelProgrammableSwitchModel.Opcode = value;
            }
            else
              _currentChannelProgrammableSwitchModel.Opcode = value;

            // Whether set directly or by the cascade, this switch's Index becomes its 1-based
            // position in the parent model's ChannelSwitches, so the third switch gets "3"; all
            // channel switch models then revalidate because the channel bank rule spans all
            // positions.
            if (_currentChannelProgrammableSwitchModel.Opcode == "SYSTEM/CHANNEL BANK")
            {
              int channelIndex = parentModelRef.ChannelSwitches.IndexOf(CurrentChannelProgrammableSwitchModel) + 1;
              _currentChannelProgrammableSwitchModel.Index = channelIndex.ToString();
              NotifyOfPropertyChange("Index");

              foreach (ChannelProgrammableSwitchModel chsw in parentModelRef.ChannelSwitches)
              {
                chsw.ValidateOpcode();
              }
            }
          }
          else
          {
            // Any other opcode clears the stored index text, and assigning null to
            // SelectedIndexData clears the model's target and revalidates every channel switch's
            // index before the opcodes are revalidated.
            CurrentChannelProgrammableSwitchModel.Opcode = value;
            CurrentChannelProgrammableSwitchModel.Index = "";
            SelectedIndexData = null;

            foreach (ChannelProgrammableSwitchModel chsw in parentModelRef.ChannelSwitches)
            {
              chsw.ValidateOpcode();
            }
          }
          RaisePropertyChanged("Opcode");
          NotifyOfPropertyChange("IsIndexEnable");
          // Reassigning the value to itself runs ValidateIndex on every channel switch again and
          // raises SelectedIndexData for the new opcode.
          SelectedIndexData = SelectedIndexData;

          // Volume switch models under the same parent are revalidated after each full-path
          // change; a null VolumeSwitches collection is skipped.
          if (parentModelRef.VolumeSwitches != null)
            foreach (VolumeProgrammableSwitchModel volsw in parentModelRef.VolumeSwitches)
            {
              volsw.ValidateOpcode();
            }
        }
        // Published on both paths, so subscribers receive every assignment, including one for each
        // switch changed by the channel bank cascade.
        _eventAggregator.Publish(this);
      }
    }

    /// <summary>
    /// Returns the list of opcodes available for a programmable switch
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public List<string> OpcodeList
    {
      get
      {
        // A new list with the same twelve alphabetical entries is built on each read and also
        // stored in _opcodeList.
        _opcodeList = new List<string>();

        _opcodeList.Add("BLUETOOTH");
        _opcodeList.Add("HIGH POWER TX");
        _opcodeList.Add("KEYPAD LOCK");
        _opcodeList.Add("LOW POWER TX");
        _opcodeList.Add("NONE");
        _opcodeList.Add("RADIO LOCK");
        _opcodeList.Add("SCAN");
        _opcodeList.Add("SYSTEM");
        _opcodeList.Add("SYSTEM/CHANNEL BANK");
        _opcodeList.Add("TALK-AROUND");
        _opcodeList.Add("ZONE");
        _opcodeList.Add("ZONE MODE");

        return _opcodeList;
      }
    }

    /// <summary>
    /// Returns and sets the Index of the Model
    /// </summary>
    public string Index
    {
      get
      {
        // For a SYSTEM switch whose target is a SystemModel, or a ZONE switch whose target is a
        // ZoneModel, the target's name is shown; otherwise the stored text is returned, such as
        // "2" for a channel bank switch.
        if (CurrentChannelProgrammableSwitchModel.SelectedIndex != null && Opcode != null)
        {
          if (Opcode == "SYSTEM")
          {
            if (CurrentChannelProgrammableSwitchModel.SelectedIndex is SystemModel)
              return (CurrentChannelProgrammableSwitchModel.SelectedIndex as SystemModel).Name;
          }
          else if (Opcode == "ZONE")
          {
            if (CurrentChannelProgrammableSwitchModel.SelectedIndex is ZoneModel)
              return (CurrentChannelProgrammableSwitchModel.SelectedIndex as ZoneModel).Name;
          }
        }
        return CurrentChannelProgrammableSwitchModel.Index;
      }
      set
      {
        // Writes only the stored text; while a system or zone target is set, the getter still
        // returns the target's name.
        CurrentChannelProgrammableSwitchModel.Index = value;
        NotifyOfPropertyChange("Index");
        NotifyOfPropertyChange("IsIndexEnable");
      }
    }

    /// <summary>
    /// Gets or sets the object of the current index of this instance
    /// </summary>
    public object SelectedIndex
    {
      get
      {
        // During the short-path window the raw value kept in this view model is returned rather
        // than the model's converted target.
        if (_validationflag)
        {
          return _selectedIndex;
        }
        else
          return CurrentChannelProgrammableSwitchModel.SelectedIndex;
      }
      set
      {
        // The raw value is always kept here, even when the model receives a converted object
        // below.
        _selectedIndex = value;

        if (CurrentChannelProgrammableSwitchModel.Opcode == "SYSTEM" && value != null)
        {
          // The value's full type name picks which of the seven system view model types to unwrap
          // into its model; a value of any other type leaves the model's target unchanged.
          if (value.GetType().ToString() == "RPM2_ViewModel.ConvSystem")
          {
            var sys = (value as ConvSystem).CurrentConvSystemModel;
            CurrentChannelProgrammableSwitchModel.SelectedIndex = sys;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.P25ConvSystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as P25ConvSystem).CurrentP25ConvSystemModel;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.P25TrunkSystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as P25TrunkSystem).CurrentP25TrunkSystemModel;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSSystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as EDACSSystem).CurrentEDACSSystemModel;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.EDACSIPSystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as EDACSIPSystem).CurrentEDACSIPSystemModel;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.BeOnSystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as BeOnSystem).CurrentBeOnSystemModel;
          }
          else if (value.GetType().ToString() == "RPM2_ViewModel.OpenSkySystem")
          {
            CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as OpenSkySystem).CurrentOpenSkySystemModel;
          }
        }
        else if (CurrentChannelProgrammableSwitchModel.Opcode == "ZONE" && value != null)
        {
          // A ZONE value is cast with as Zone, so a value of another type yields null and reading
          // CurrentZoneModel throws NullReferenceException.
          CurrentChannelProgrammableSwitchModel.SelectedIndex = (value as Zone).CurrentZoneModel;
        }
        else
          CurrentChannelProgrammableSwitchModel.SelectedIndex = value;

        // Uniqueness of targets is checked across switches, so every channel switch in the parent
        // revalidates its index after each change.
        var parentModelRef = CurrentChannelProgrammableSwitchModel.ParentModel as ProgrammableSwitchesModel;
        foreach (ChannelProgrammableSwitchModel chsw in parentModelRef.ChannelSwitches)
        {
          chsw.ValidateIndex();
        }
        RaisePropertyChanged("SelectedIndex");
      }
    }

    /// <summary>
    /// Pass-through to the model's target with no conversion; the Opcode setter uses it to clear
    /// the target or refresh validation.
    /// </summary>
    public object SelectedIndexData
    {
      get
      {
        return CurrentChannelProgrammableSwitchModel.SelectedIndex;
      }
      set
      {
        CurrentChannelProgrammableSwitchModel.SelectedIndex = value;
        var parentModelRef = CurrentChannelProgrammableSwitchModel.ParentModel as ProgrammableSwitchesModel;
        foreach (ChannelProgrammableSwitchModel chsw in parentModelRef.ChannelSwitches)
        {
          chsw.ValidateIndex();
        }
        RaisePropertyChanged("SelectedIndexData");
      }
    }

    [YamlSerialize(YamlSerializeMethod.Never)]
    public ObservableCollection<DataElementModel> IndexList
    {
      get
      {
        // SYSTEM offers the personality's systems and ZONE its zones; any other opcode gets a new
        // empty collection on each read.
        if (CurrentChannelProgrammableSwitchModel.Opcode == "SYSTEM")
          return CurrentPersonalityModel.SystemsModel.SystemsList;
        else if (CurrentChannelProgrammableSwitchModel.Opcode == "ZONE")
        {
          // Reading the list has a side effect: if the selected zone is no longer among the zones,
          // the index text, selected zone and target are all cleared before the list is returned.
          if (!CurrentPersonalityModel.ZonesList.Contains(CurrentChannelProgrammableSwitchModel.SelectedZone))
          {
            CurrentChannelProgrammableSwitchModel.Index = string.Empty;
            CurrentChannelProgrammableSwitchModel.SelectedZone = null;
            CurrentChannelProgrammableSwitchModel.SelectedIndex = null;
          }
          return CurrentPersonalityModel.ZonesList;
        }
        else
          return new ObservableCollection<DataElementModel>();
      }
    }

    /// <summary>
    /// Determines if the index is to be disabled based on opcode
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool IsIndexEnable
    {
      get
      {
        // Only SYSTEM and ZONE need a target chosen from IndexList, so only they enable the index.
        if (Opcode == "SYSTEM" || Opcode == "ZONE")
          return true;
        else
          return false;
      }
    }
    #region RVS Audio File Name
    public string SelectedAudioFile
    {
      get
      {
        // Shows the matching list entry as Index, a space and Name, so entry 3 named "Alarm" gives
        // "3 Alarm"; an empty string comes back when there is no audio data, no list or no entry
        // with that Index.
        if (CurrentChannelProgrammableSwitchModel.AudioData != null)
        {
          if (AudioDataList != null)
          {
            foreach (VoiceDataProgramInfo vdp in AudioDataList)
            {
              if (vdp.Index == CurrentChannelProgrammableSwitchModel.AudioData.Index)
              {
                return vdp.Index.ToString() + " " + vdp.Name;
              }
            }
            return ""; // if not in the audio data list
          }
          else
            return "";
        }
        else
          return "";
      }
      // Assignments are ignored; the text is derived from AudioData and refreshed when AudioData
      // changes.
      set
      {
      }
    }
    public VoiceDataProgramInfo AudioData
    {
      get
      {
        // Returns the entry in AudioDataList whose Index matches the model's, not the model's own
        // object, so a bound selector gets an instance that is in its item list.
        if (CurrentChannelProgrammableSwitchModel.AudioData != null)
        {
          if (AudioDataList != null)
          {
            foreach (VoiceDataProgramInfo vdp in AudioDataList)
            {
              if (vdp.Index == CurrentChannelProgrammableSwitchModel.AudioData.Index)
              {
                return vdp;
              }
            }
            return null; // if not in the audio data list
          }
          else
            return null;
        }
        else
          return null;
      }
      set
      {
        // The given object is stored as is; SelectedAudioFile is raised too because its text comes
        // from this value.
        CurrentChannelProgrammableSwitchModel.AudioData = value;
        RaisePropertyChanged("AudioData");
        RaisePropertyChanged("SelectedAudioFile");
      }
    }
    [YamlSerialize(YamlSerializeMethod.Never)]
    public ObservableCollection<VoiceDataProgramInfo> AudioDataList
    {
      get
      {
        return _audioDataList;
      }
      set
      {
        _audioDataList = value;
        // Inside the short-path window only NotifyOfPropertyChange is raised; otherwise
        // RaisePropertyChanged is used.
        if (_validationflag)
        {
          NotifyOfPropertyChange("AudioDataList");
        }
        else
          RaisePropertyChanged("AudioDataList");
      }
    }
    [YamlSerialize(YamlSerializeMethod.Never)]
    public bool EnableVA
    {
      get
      {
        // Voice annunciation is offered only when the option exists, is enabled and has a VAC file
        // path that is neither null nor empty.
        VoiceAnnunciationModel options = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciation);
        if (options != null)
        {
          if (options.EnableVoiceAnnunciation && options.VACFilePath != "" && options.VACFilePath != null)
            return true;
        }
        return false;
      }
    }
    #endregion
    #endregion
    #region model Properites
    public ChannelProgrammableSwitchModel CurrentChannelProgrammableSwitchModel
    {
      get { return _currentChannelProgrammableSwitchModel; }
    }
    #endregion
    #region Methods

    public override void ViewModelDeactivate()
    {
      base.ViewModelDeactivate();
    }

    /// <summary>
    /// Reads the _opcode field of the first four channel switches of the current personality and
    /// finds this switch's position. It returns false only when this switch's opcode also appears
    /// on another of the four and is one of the unique features; two switches on "SCAN" give false,
    /// two on "ZONE" give true. Fewer than four switches, or this switch outside the first four,
    /// gives true.
    /// </summary>
    private bool ValidateSelectionForUniqueFeature()
    {
      try
      {
        if (PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.Count > 3)
        {
          var modelsIndex = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.IndexOf(this);
          var swVal = "";
          var sharedOpcode = false;
          var swChkr = true;
          string[] x1;
          x1 = new string[4];
          for (Int32 i = 0; i <= 3; i++)
            x1[i] = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches[i]._opcode;

          if (modelsIndex == 0)
          {
            swVal = x1[0];
            if (x1[0] == x1[1] || x1[0] == x1[2] || x1[0] == x1[3])
              sharedOpcode = true;
          }
          else if (modelsIndex == 1)
          {
            swVal = x1[1];
            if (x1[1] == x1[0] || x1[1] == x1[2] || x1[1] == x1[3])
              sharedOpcode = true;
          }
          else if (modelsIndex == 2)
          {
            swVal = x1[2];
            if (x1[2] == x1[0] || x1[2] == x1[1] || x1[2] == x1[3])
              sharedOpcode = true;
          }
          else if (modelsIndex == 3)
          {
            swVal = x1[3];
            if (x1[3] == x1[0] || x1[3] == x1[1] || x1[3] == x1[2])
              sharedOpcode = true;
          }
          if (sharedOpcode)
          {
            foreach (string opVal in _uniqueSelectionFeatures)
            {
              int cnt2 = swVal.CompareTo(opVal);
              if (cnt2 == 0)
              {
                swChkr = false;
                break;
              }
            }
            return swChkr;
          }
          else
            return true;
        }
        else
          return true;

      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Returns false when another of the first four switches holds channel bank and this one does
    /// not; with opcodes channel bank, SCAN, channel bank, channel bank, the switch at position 1
    /// gets false and the others true. Fewer than four switches, or this switch outside the first
    /// four, gives true.
    /// </summary>
    private bool ValidateOpcodeForChannelBank()
    {
      try
      {
        if (PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.Count > 3)
        {
          var modelsIndex = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.IndexOf(this);
          var strChnkLbl = "SYSTEM/CHANNEL BANK";
          var strName = "";
          var bankElsewhere = false;
          string[] x1;
          x1 = new string[4];
          for (Int32 i = 0; i <= 3; i++)
            x1[i] = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches[i]._opcode;
          if (modelsIndex == 0)
          {
            strName = x1[0];
            if (strChnkLbl == x1[1] || strChnkLbl == x1[2] || strChnkLbl == x1[3])
              bankElsewhere = true;
          }
          else if (modelsIndex == 1)
          {
            strName = x1[1];
            if (strChnkLbl == x1[0] || strChnkLbl == x1[2] || strChnkLbl == x1[3])
              bankElsewhere = true;
          }
          else if (modelsIndex == 2)
          {
            strName = x1[2];
            if (strChnkLbl == x1[0] || strChnkLbl == x1[1] || strChnkLbl == x1[3])
              bankElsewhere = true;
          }
          else if (modelsIndex == 3)
          {
            strName = x1[3];
            if (strChnkLbl == x1[0] || strChnkLbl == x1[1] || strChnkLbl == x1[2])
              bankElsewhere = true;
          }
          if (bankElsewhere && strName != strChnkLbl)
            return false;
          else
            return true;
        }
        else
          return true;
      }
      catch (Exception)
      {
        throw;
      }
    }

    // The opCodeIndex value should be unique for all the opcode programmable switches
    private bool ValidateForUniqueIndex()
    {
      // Builds a name for each of the first four switches from its _selectedIndex, read as a
      // BaseSystem for SYSTEM or a Zone for ZONE, using this switch's opcode for all four; entries
      // of another type stay null. Null names compare equal, so with names A, B, A and null, the
      // switches at positions 0 and 2 return false, and two switches with no name also count as
      // shared.
      try
      {
        if (PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.Count > 3)
        {
          var sharedName = false;
          var modelsIndex = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches.IndexOf(this);
          string[] stName;
          stName = new string[4];
          object objTst = null;
          for (int i = 0; i <= 3; i++)
          {
            var cpsd = PersonalityDistributor._currentPersViewModel.programmableSwitchesOpts.ChannelSwitches;
            if (Opcode == "SYSTEM")
            {
              objTst = cpsd[i]._selectedIndex;
              var basesys = objTst as BaseSystem;
              if (basesys != null)
              {
                stName[i] = basesys.Name;
              }
            }
            else if (Opcode == "ZONE")
            {
              objTst = cpsd[i]._selectedIndex;
              var zn = objTst as Zone;
              if (zn != null)
              {
                stName[i] = zn.Name;
              }
            }
          }

          if (modelsIndex == 0)
          {
            if (stName[0] == stName[1] || stName[0] == stName[2] || stName[0] == stName[3])
              sharedName = true;
          }
          else if (modelsIndex == 1)
          {
            if (stName[1] == stName[0] || stName[1] == stName[2] || stName[1] == stName[3])
              sharedName = true;
          }
          else if (modelsIndex == 2)
          {
            if (stName[2] == stName[0] || stName[2] == stName[1] || stName[2] == stName[3])
              sharedName = true;
          }
          else if (modelsIndex == 3)
          {
            if (stName[3] == stName[0] || stName[3] == stName[1] || stName[3] == stName[2])
              sharedName = true;
          }
          if (sharedName)
            return false;
          else
            return true;
        }
        else
          return true;
      }
      catch (Exception)
      {
        throw;
      }
    }

    private void SetOpcode()
    {
      try
      {
        // validate
        RemoveDataError("Opcode");
        // Clears any "Opcode" data error, sets the _opcode field to channel bank and validates the
        // model; the model's own opcode, which the Opcode getter reads, is not written here.
        _opcode = "SYSTEM/CHANNEL BANK";
        CurrentChannelProgrammableSwitchModel.ValidateOpcode();
        NotifyOfPropertyChange("Opcode");
      }
      catch (Exception)
      {
        throw;
      }
    }

    private void SystemsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
    {
      // When the systems collection changes and this SYSTEM switch's target is no longer in the
      // main systems list, the index text and then the target are cleared.
      if (Opcode == "SYSTEM" && !PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList.Contains(SelectedIndex))
      {
        // refresh the selected index and remove it
        Index = null;
        SelectedIndex = null;
      }
    }

    private void ZonesCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
    {
      // Same clearing for a ZONE switch whose target has left the zones list, but never while a
      // personality open is in progress, so loading does not clear targets.
      if (!PersonalityDistributor._currentPersViewModel.OpenInProgress && Opcode == "ZONE" && !PersonalityDistributor._currentPersViewModel.zones.ZonesList.Contains(SelectedIndex))
      {
        // refresh the selected index and remove it
        Index = null;
        SelectedIndex = null;
      }
    }
    #endregion

    #region Dispose
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      // On explicit disposal the aggregator subscription is removed first, and base.Dispose(true)
      // sits in finally so it runs even if unsubscribing throws; the finalizer path only calls
      // base.Dispose(false).
      if (disposing)
      {
        try
        {
          UnsubscribeFromEvents();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
    #endregion
  }
}
