/*
 * Builds the view-model for a personality's programmable switches: a list of volume-switch
 * wrappers and a list of channel-switch wrappers over the ProgrammableSwitchesModel.
 * SwitchInitialization wraps the switch models already present in the option model. When a
 * collection is empty, as in an imported configuration without switch definitions, it creates
 * defaults through AddCollections: one volume switch and channel switches A to D. Handle
 * recomputes the zone/system warning from the power-up option and every channel switch's opcode,
 * and it runs once at the end of initialization and again on each ChannelProgrammableSwitch
 * message. The channel-knob selection reads and writes the model directly. Deactivation and
 * disposal release the children and the event aggregator subscriptions.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using RPM2_Utilities;
using System.Yaml.Serialization;
using RPM2_Model;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Handles ChannelProgrammableSwitch messages so that switch edits can refresh the zone/system
    /// warning.
    /// </summary>
    [global::System.Reflection.DefaultMember("Item")]
    public class ProgrammableSwitchesViewModel : ErrorModelBase, IHandle<ChannelProgrammableSwitch>
    {
        public VolumeProgrammableSwitch _volumeSwitchA;

        private ProgrammableSwitchesModel _currentPorgrammableSwitchesModel;
        /// <summary>
        /// Backs DisplayZoneSysWarningSwitches; Handle sets it, and choosing the system knob
        /// function clears it.
        /// </summary>
        private bool _showZoneSysWarn;

        public ChannelProgrammableSwitch _channelSwitchA;
        public ChannelProgrammableSwitch _channelSwitchB;
        public ChannelProgrammableSwitch _channelSwitchC;
        public ChannelProgrammableSwitch _channelSwitchD;
        public List<VolumeProgrammableSwitch> _volumeSwitches;
        public List<ChannelProgrammableSwitch> _channelSwitches;
        /// <summary>
        /// Offers the two knob choices; the selected value itself is stored on the model and
        /// exposed through CurrentChannelKnobFunction.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> _channelKnobFunctions = null;

        public ProgrammableSwitchesViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager) : base(model, option, windowManager)
        {
            // Stays false if anything throws, so the finally block disposes the partly built
            // instance.
            bool disp = false;
            try
            {
                // The option model is fetched under ViewModelEnum.ProgrammableButtons, and the
                // collections are created before SwitchInitialization fills them.
                _currentPorgrammableSwitchesModel = CurrentPersonalityModel.CreateOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableButtons);
                _volumeSwitches = new List<VolumeProgrammableSwitch>();
                _channelSwitches = new List<ChannelProgrammableSwitch>();
                _channelKnobFunctions = new System.Collections.ObjectModel.ObservableCollection<string>();
                _showZoneSysWarn = false;
                SwitchInitialization();
                disp = true;
            }
            catch (Exception)
            {
                // Logs only a fixed message rather than exception details, records a trace exit,
                // then rethrows the original exception.
                object[] data = { "ProgrammableSwitchesViewModel()", "throw Exception" };
                Logger.Error(Logger.ScreenType.Options, "ProgrammableSwitchesViewModel", data);
         
                object[] data1 = { "ProgrammableSwitchesViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.Options, "ProgrammableSwitchesViewModel", data1);
                throw;
            }
            finally
            {
                if (!disp)
                {
                    Dispose(true);
                }
            }





        }
        /// <summary>
        /// constructor for fake/design time
        /// </summary>
        public ProgrammableSwitchesViewModel()
        {
            bool disp = false;

            try
            {
                // The design-time constructor detaches the model from the personality and skips
                // SwitchInitialization, so the switch and knob collections stay null.
                _currentPorgrammableSwitchesModel = CurrentPersonalityModel.CreateOption<ProgrammableSwitchesModel>(ViewModelEnum.ProgrammableButtons);
                _currentPorgrammableSwitchesModel.CurrentPersonalityModel = null;
                this.CurrentElement = _currentPorgrammableSwitchesModel;
                _showZoneSysWarn = false;

                disp = true;
            }
            finally
            {
                if (!disp)
                {
                    Dispose(true);
                }
            }


        }
        private void ReleaseManagedResources()
        {
            // Both trace entries take the name from the static current personality view model.
            object[] traceData = { PersonalityDistributor._currentPersViewModel.Name, "~ProgrammableSwitchesViewModel()" };
            Logger.TraceEnterMethod(Logger.ScreenType.Options, "ProgrammableSwitchesViewModel", traceData);
            // Removes this instance's own subscription; child switches are unsubscribed in
            // ViewModelDeactivate instead.
            _eventAggregator.Unsubscribe(this);

            object[] traceData1 = { PersonalityDistributor._currentPersViewModel.Name, "~ProgrammableSwitchesViewModel()" };
            Logger.TraceExitMethod(Logger.ScreenType.Options, "ProgrammableSwitchesViewModel", traceData1);
        }


        public void SwitchInitialization()
        {

            ChannelProgrammableSwitchModel csm;
            ChannelProgrammableSwitch cps;

            try
            {
                // The null checks let this method create the collections itself when the
                // constructor has not.
                if (_volumeSwitches == null)
                {
                    _volumeSwitches = new List<VolumeProgrammableSwitch>();
                }
                if (_channelSwitches == null)
                {
                    _channelSwitches = new List<ChannelProgrammableSwitch>();
                }
                if (_channelKnobFunctions == null)
                {
                    _channelKnobFunctions = new System.Collections.ObjectModel.ObservableCollection<string>();
                }

                // Appends the group and system knob strings, in that order.
                _channelKnobFunctions.Add(CommonFunctionalities.CHANKNOB_GROUP_STR);
                _channelKnobFunctions.Add(CommonFunctionalities.CHANKNOB_SYS_STR);

                // Need to account for import of configurations without switch definitions
                if (CurrentPorgrammableSwitchesModel.VolumeSwitches.Count == 0)
                {
                    // Runs once, creating a single default volume switch model, linked to its
                    // parent, with the position string as written.
                    for (int i = 0; i < 1; i++)
                    {
                        // The result is cast with as, so anything other than a
                        // VolumeProgrammableSwitchModel becomes null and the next line throws.
                        VolumeProgrammableSwitchModel vsmTemp = CurrentPersonalityModel.AddCollections<VolumeProgrammableSwitchModel>(CurrentPorgrammableSwitchesModel, CurrentPorgrammableSwitchesModel.VolumeSwitches) as VolumeProgrammableSwitchModel;
                        vsmTemp.ParentModel = CurrentPorgrammableSwitchesModel;
                        vsmTemp.Position = "Ø/O";
                        VolumeProgrammableSwitch vsTemp = new VolumeProgrammableSwitch(vsmTemp);
                        vsTemp.ParentObject = this;
                        _volumeSwitches.Add(vsTemp);
                    }
                }
                else
                {
                    foreach (VolumeProgrammableSwitchModel vsm in CurrentPorgrammableSwitchesModel.VolumeSwitches)
                    {

                        // The wrapper is built before the null check, but only non-null models are
                        // relinked to this personality and parent and then added.
                        VolumeProgrammableSwitch vs1 = new VolumeProgrammableSwitch(vsm);
                        if (vsm != null)
                        {
                            vs1.ParentObject = this;
                            vsm.CurrentPersonalityModel = this.CurrentPersonalityModel;
                            vsm.ParentModel = CurrentPorgrammableSwitchesModel;
                            _volumeSwitches.Add(vs1);
                        }
                    }
                }


                //for channel switches
                if (CurrentPorgrammableSwitchesModel.ChannelSwitches.Count == 0)
                {
                    // Creates four channel switch models; i = 0..3 maps to Position "A".."D" and
                    // Index "1".."4", e.g. i = 2 gives Position "C", Index "3".
                    for (int i = 0; i < 4; i++)
                    {
                        csm = CurrentPersonalityModel.AddCollections<ChannelProgrammableSwitchModel>(CurrentPorgrammableSwitchesModel, CurrentPorgrammableSwitchesModel.ChannelSwitches) as ChannelProgrammableSwitchModel;

                        if (i == 0)
                        {
                            csm.ParentModel = CurrentPorgrammableSwitchesModel;
                            csm.Position = "A";
                            csm.Index = "1";
                            cps = new ChannelProgrammableSwitch(csm);
                            cps.ParentObject = this;
                            _channelSwitches.Add(cps);

                        }
                        else if (i == 1)
                        {
                            csm.ParentModel = CurrentPorgrammableSwitchesModel;
                            csm.Position = "B";
                            csm.Index = "2";
                            cps = new ChannelProgrammableSwitch(csm);
                            cps.ParentObject = this;
                            _channelSwitches.Add(cps);

                        }
                        else if (i == 2)
                        {
                            csm.ParentModel = CurrentPorgrammableSwitchesModel;
                            csm.Position = "C";
                            csm.Index = "3";
                            cps = new ChannelProgrammableSwitch(csm);
                            cps.ParentObject = this;
                            _channelSwitches.Add(cps);

                        }
                        else if (i == 3)
                        {
                            csm.ParentModel = CurrentPorgrammableSwitchesModel;
                            csm.Position = "D";
                            csm.Index = "4";
                            cps = new ChannelProgrammableSwitch(csm);
                            cps.ParentObject = this;
                            _channelSwitches.Add(cps);

                        }
                    }
                }
                else
                {
                    // Existing channel models are relinked to this view-model's personality and
                    // parent before wrapping, keeping their stored order.
                    foreach (ChannelProgrammableSwitchModel csm1 in CurrentPorgrammableSwitchesModel.ChannelSwitches)
                    {
                        csm1.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        csm1.ParentModel = CurrentPorgrammableSwitchesModel;
                        cps = new ChannelProgrammableSwitch(csm1);
                        cps.ParentObject = this;
                        _channelSwitches.Add(cps);
                    }
                }

                // The list cannot be empty here, because either four defaults or at least one
                // existing model was added. Handle evaluates all switches, so this sets the
                // initial warning state.
                Handle(_channelSwitches[0]);
                // Going through the setter writes the model's value back, raises change
                // notification and clears the warning if the system function is selected.
                CurrentChannelKnobFunction = _currentPorgrammableSwitchesModel.ChannelKnobFunction;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The warning shows only when a power-up option exists, its Default and IgnoreABSwitch are
        /// both false, and at least one channel switch has opcode "SYSTEM" or "ZONE". For example,
        /// with Default false, IgnoreABSwitch false and switch B set to "ZONE", the flag becomes
        /// true.
        /// </summary>
        public virtual void Handle(ChannelProgrammableSwitch swtch)
        {
            // Reset first so that the result reflects only the current switches; the loop stops at
            // the first match.
            _showZoneSysWarn = false;
            PowerUpOptionModel pk = CurrentPersonalityModel.GetOption<PowerUpOptionModel>(ViewModelEnum.PowerupOptions);
            if ((pk != null) && (pk.Default == false) && (pk.IgnoreABSwitch == false))
            {
                foreach (ChannelProgrammableSwitch pris in _channelSwitches)
                {
                    if ((pris.Opcode == "SYSTEM") || (pris.Opcode == "ZONE"))
                    {
                        _showZoneSysWarn = true;
                        break;
                    }
                }
            }
            // Notifies on every call, including when the flag did not change.
            this.NotifyOfPropertyChange("DisplayZoneSysWarningSwitches");
        }

        public List<VolumeProgrammableSwitch> VolumeSwitches
        {
            get
            {
                return _volumeSwitches;
            }
            set
            {
                // When more than one switch is passed, the entry at index 1 is removed from the
                // caller's own list before it is stored; for example, [a, b] becomes [a].
                if (value != null && value.Count > 1)
                {
                    value.RemoveAt(1);
                }
                _volumeSwitches = value;
                this.RaisePropertyChanged( "VolumeSwitches");
            }
        }

        public List<ChannelProgrammableSwitch> ChannelSwitches
        {
            get { return _channelSwitches; }
            set
            {
                _channelSwitches = value;
                this.RaisePropertyChanged( "ChannelSwitches");
            }
        }

        public ProgrammableSwitchesModel CurrentPorgrammableSwitchesModel
        {
            get { return _currentPorgrammableSwitchesModel; }
        }

        public System.Collections.ObjectModel.ObservableCollection<string> ChannelKnobFunctions
        {
            get { return _channelKnobFunctions; }
        }

        public string CurrentChannelKnobFunction
        {
            get
            {
                // There is no backing field here; the value lives on the model, so it is
                // serialized with the model.
                return _currentPorgrammableSwitchesModel.ChannelKnobFunction;
            }
            set
            {
                _currentPorgrammableSwitchesModel.ChannelKnobFunction = value;
                this.NotifyOfPropertyChange("CurrentChannelKnobFunction");
                // Selecting the system function hides the warning at once, but selecting group
                // does not restore it until Handle runs again.
                if (_currentPorgrammableSwitchesModel.ChannelKnobFunction == CommonFunctionalities.CHANKNOB_SYS_STR)
                {
                    _showZoneSysWarn = false;
                    this.NotifyOfPropertyChange("DisplayZoneSysWarningSwitches");
                }
            }
        }

        /// <summary>
        /// Derived from the switch state, so it is never serialized.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool DisplayZoneSysWarningSwitches
        {
            get
            {
                return _showZoneSysWarn;
            }
        }

        /// <summary>
        /// Deactivates the channel children and then the volume children. Each group is
        /// bulk-unsubscribed by its first element's runtime type name, and the Count checks prevent
        /// indexing an empty list.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            //deactivate all children
            foreach (ChannelProgrammableSwitch odvm in ChannelSwitches)
            {
                odvm.ViewModelDeactivate(true);
            }
            if (ChannelSwitches.Count != 0)
            {
                _eventAggregator.BulkUnSubscribe(ChannelSwitches[0].GetType().Name);
            }
            foreach (VolumeProgrammableSwitch vmdvm in VolumeSwitches)
            {
                vmdvm.ViewModelDeactivate(true);
            }
            if (VolumeSwitches.Count != 0)
            {
                _eventAggregator.BulkUnSubscribe(VolumeSwitches[0].GetType().Name);
            }
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// On disposing, the subscription is removed first, and the finally block still runs the
        /// base dispose if that removal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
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
    }
}
