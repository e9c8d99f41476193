using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RPM2_Utilities;
using RPM2_Model;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_Model
{
    /// <summary>
    /// Mobile button list holding one entry per ButtonNameMobType value, kept in line with the enum
    /// the same way as the portable list, plus a renumber step.
    /// </summary>
    public class EclipseProgrammableMobileButtonModel : OptionsBase
    {
        private ObservableCollection<ChildDataElementModel> _eclipseProgButtonsList;

        //constructor
        public EclipseProgrammableMobileButtonModel()
        {
            this.ElementName = "Mobile Programmable Buttons Options";
            SetDefaultValues(); //sets the default value of properties

        }


        [CompareProperty("Programmable Buttons Options", 1, false, "", "Names", false)]
        public ObservableCollection<ChildDataElementModel> EclipseProgButtonsList
        {
            get
            {
                return _eclipseProgButtonsList;
            }

            set
            {
                 // Replaced without any check; the next business rule run validates the new list.
                 this._eclipseProgButtonsList = value;
            }
        }

        /// <summary>
        /// Overridden method - Sets default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // A new empty list makes BuildDefaultList rebuild without a backup.
            _eclipseProgButtonsList = new ObservableCollection<ChildDataElementModel>();
            BuildDefaultList();
        }


    /// <summary>
    /// Populates the DataModel - Programmable Button List with available Button Names.
    /// </summary>
        private void BuildDefaultList()
        {
            bool updateProgrammableButtons = false;
            bool backUpRequired = false;
            bool singleProgXistsCheck = false;
            //This is _eclipseProgButtonsList buffer used to store the previous model fill form, this is used during the restore case.
            ObservableCollection <EclipseProgrammableMobileModel> eclipseProgButtonListBackUp = new ObservableCollection<EclipseProgrammableMobileModel>();
            if (_eclipseProgButtonsList == null)
            {
                _eclipseProgButtonsList = new ObservableCollection<ChildDataElementModel>();
                updateProgrammableButtons = true;
            }
            else if (_eclipseProgButtonsList.Count == 0)
            {
                updateProgrammableButtons = true;
            }
            else
            {
                //This is a special case, where the Persist XML does not contain the values for the ProgrammableButOptions.ProgrammableInitialOps - Hence the model needs to be pre populated with the default values.
                //This is the restore case.
                //This is to keep inline with the model and the FPGA Opcode Info file and also to support Upgrades with the same.
                if (!(_eclipseProgButtonsList.Count.Equals(Enum.GetNames(typeof(ButtonNameMobType)).Length)))
                {
                    updateProgrammableButtons = true;
                    backUpRequired = true;
                }
                else if (!(((EclipseProgrammableMobileModel)_eclipseProgButtonsList[13]).Names.Equals(ButtonNameMobType.HOLD_X13)))
                {
                    updateProgrammableButtons = true;
                    backUpRequired = true;
                }
                else
                {
                    //This is special case where the first button name also appears later in the list.
                    //Note that this case should not arise at all. - bleeding edge case.
                    for(int i=1; i<_eclipseProgButtonsList.Count; i++)
                    {
                        if (((EclipseProgrammableMobileModel) _eclipseProgButtonsList[i]).Names == ButtonNameMobType.SINGLE_PROG)
                        {
                            singleProgXistsCheck = true;
                            break;
                        }
                    }                    
                }

            }
            // The renumber below runs only when no rebuild happened, since a rebuild already sets
            // every name.
            if (updateProgrammableButtons && CurrentPersonalityModel != null)
            {
                if (backUpRequired)
                {
                    foreach (EclipseProgrammableMobileModel child in _eclipseProgButtonsList)
                    {
                        eclipseProgButtonListBackUp.Add(child);
                    }
                    _eclipseProgButtonsList.Clear();

                }
                //Buid the Buttons DataList
                foreach (int item in Enum.GetValues(typeof(ButtonNameMobType)))
                {
                    //This actual adding to the list is happening here..
                    EclipseProgrammableMobileModel eclipseButton = (EclipseProgrammableMobileModel)CurrentPersonalityModel.AddCollections<EclipseProgrammableMobileModel>(this, _eclipseProgButtonsList);
                    eclipseButton.Names = (ButtonNameMobType)item;
                    if (eclipseButton.Names == ButtonNameMobType.P1_SET)
                    {
                        eclipseButton.SelectedOpcode = ButtonMobFuncType.PRIORITY_ONE;

                    }
                    else if (eclipseButton.Names == ButtonNameMobType.VOLUME_UP)
                    {
                        eclipseButton.SelectedOpcode = ButtonMobFuncType.FUNC_VOLUME_UP;

                    }
                    else if (eclipseButton.Names == ButtonNameMobType.VOLUME_DOWN)
                    {
                        eclipseButton.SelectedOpcode = ButtonMobFuncType.VOLUME_DN;
                    }
                    else
                    {
                        //This is the means of assigning Default Function value Null to all those that are other than the above said buttons
                        eclipseButton.SelectedOpcode = ButtonMobFuncType.NULL;

                    }


                }

                //Special Case - Preserving During Backup
                if (backUpRequired)
                {
                    //idx becomes the current index...
                    int idx = 0;
                    (_eclipseProgButtonsList.ToList<ChildDataElementModel>()).ForEach(x => ((EclipseProgrammableMobileModel)x).IsModelupdated = false);

                    //Now to update the back up to the new model.. i.e., to preserve the previously stored button details.
                    foreach (EclipseProgrammableMobileModel eclipseButtonBackUp in eclipseProgButtonListBackUp)
                    {
                        //This is mainly used for the scenario - Firmware upgrade..., and now the model goes from X11 = 11 to X19 = 19 , etc.
                        //With replacement. Typically it has to go from X1 - X47, or any value that is greater than X19, else nothing would happen.
                        if (idx >= EclipseProgButtonsList.Count)
                        {
                            idx = 0;
                        }
                        EclipseProgrammableMobileModel eclipseButtonNew = (EclipseProgrammableMobileModel)_eclipseProgButtonsList[idx];
                        bool enableAssignment = true;
                        // On a slot mismatch the new list is searched by name; old names that no
                        // longer exist are dropped.
                        if (eclipseButtonBackUp.Names != eclipseButtonNew.Names)
                        {
                            enableAssignment = false;
                            for (int i = 0; i < Enum.GetValues(typeof(ButtonNameMobType)).Length; i++)
                            {
                                if (((EclipseProgrammableMobileModel)_eclipseProgButtonsList[i]).Names == eclipseButtonBackUp.Names)
                                {
                                    eclipseButtonNew = (EclipseProgrammableMobileModel)_eclipseProgButtonsList[i];
                                    idx = i;
                                    enableAssignment = true;
                                    break;
                                }
                            }

                        }
                        // IsModelupdated lets only the first backup with each name fill a slot.
                        if (enableAssignment && (eclipseButtonNew.IsModelupdated == false))
                        {
                            eclipseButtonNew.SelectedOpcode = eclipseButtonBackUp.SelectedOpcode;
                            eclipseButtonNew.Delay = eclipseButtonBackUp.Delay;
                            eclipseButtonNew.ExtraData = eclipseButtonBackUp.ExtraData;
                            eclipseButtonNew.SelectedPresetSysZoneType = eclipseButtonBackUp.SelectedPresetSysZoneType;
                            eclipseButtonNew.SelectedStatusMessage = eclipseButtonBackUp.SelectedStatusMessage;
                            eclipseButtonNew.SelectedSysZone = eclipseButtonBackUp.SelectedSysZone;
                            eclipseButtonNew.SelectedSysZoneRef = eclipseButtonBackUp.SelectedSysZoneRef;
                            eclipseButtonNew.SelectedSysZoneChannelGroup = eclipseButtonBackUp.SelectedSysZoneChannelGroup;
                            eclipseButtonNew.SelectedSysZoneChannelGroupRef = eclipseButtonBackUp.SelectedSysZoneChannelGroupRef;

                            // On XL mobile radios a carried-over CALL_ALERT becomes PRIORITY_TWO.
                            if ((eclipseButtonNew.SelectedOpcode == ButtonMobFuncType.CALL_ALERT) && RPM2_Utilities.CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                            {
                                eclipseButtonNew.SelectedOpcode = ButtonMobFuncType.PRIORITY_TWO;
                            }

                            eclipseButtonNew.IsModelupdated = true;
                        }


                        idx++;
                    }
                }
            }
            //Special Case - Renumbering the button names in list order when the first button name appears again.
            //Note that this case should not arise at all. - bleeding edge case.
            else if (singleProgXistsCheck)
            {
                int idx = 0;
                foreach (EclipseProgrammableMobileModel singleProgButton in _eclipseProgButtonsList)
                {
                    // Names are reset to list positions, so entry 0 gets enum value 0, entry 1
                    // value 1 and so on; other settings are kept.
                    singleProgButton.Names = (ButtonNameMobType)idx;
                    idx++;
                }
               
            }
        }

        /// <summary>
        /// Method to assign reference of current person and parent model
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (ChildDataElementModel eclipseProgModels in this.EclipseProgButtonsList)
            {
                eclipseProgModels.CurrentPersonalityModel = this.CurrentPersonalityModel;
                eclipseProgModels.ParentModel = this;
                eclipseProgModels.AssignReferenceOnID();
                // Runs after CurrentPersonalityModel and ParentModel are assigned, since the child
                // rules read them.
                eclipseProgModels.RunBusinessRule();

            }
        }


        /// <summary>
        /// Method to run business rule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Every business rule run can rebuild, repair or renumber the list.
            BuildDefaultList();
        }

                        
    }
}
