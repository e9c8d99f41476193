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
    /// Portable button list holding one entry per ButtonNameType value, rebuilt or repaired on
    /// defaults and on each business rule run.
    /// </summary>
    public class EclipseProgrammableButtonModel : OptionsBase
    {
        private ObservableCollection<ChildDataElementModel> _eclipseProgButtonsList;
        
        /// <summary>
        /// Overridden method - Sets default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // A new empty list here forces BuildDefaultList to take the rebuild path without
            // keeping any old settings.
            _eclipseProgButtonsList = new ObservableCollection<ChildDataElementModel>();
            BuildDefaultList();
        }
        //constructor
        public EclipseProgrammableButtonModel()
        {
            this.ElementName = "Portable Programmable Buttons Options";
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
                // The reference check avoids reassigning the same list; no change notification is
                // raised either way.
                if (_eclipseProgButtonsList != value)
                {
                    this._eclipseProgButtonsList = value;
                }

            }
        }

        /// <summary>
        /// Populates the DataModel - Programmable Button List with available Button Names.
        /// </summary>
        private void BuildDefaultList()
        {
            bool updateProgrammableButtons = false;
            bool backUpRequired = false;
            //This is _eclipseProgButtonsList buffer used to store the previous model fill form, this is used during the restore case.
            ObservableCollection<EclipseProgrammableModel> eclipseProgButtonListBackUp = new ObservableCollection<EclipseProgrammableModel>();
            // A null or empty list is rebuilt from scratch with nothing to carry over.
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
                if (!(_eclipseProgButtonsList.Count.Equals(Enum.GetNames(typeof(ButtonNameType)).Length)))
                {
                    updateProgrammableButtons = true;
                    backUpRequired = true;
                }
                else if(!(((EclipseProgrammableModel)_eclipseProgButtonsList[16]).Names.Equals(ButtonNameType.HOLD_X16)))
                {
                    updateProgrammableButtons = true;
                    backUpRequired = true;
                }
                
            }
            // Without a personality model no rebuild happens, so the list stays empty or unchanged
            // until a later business rule run.
            if (updateProgrammableButtons && CurrentPersonalityModel != null)
            {
                if(backUpRequired)
                {
                    foreach (EclipseProgrammableModel child in _eclipseProgButtonsList)
                    {
                        eclipseProgButtonListBackUp.Add(child);
                    }
                    // Old entries are kept in the backup before clearing, so their settings
                    // survive being copied over.
                    _eclipseProgButtonsList.Clear();

                }
                //Buid the Buttons DataList
                foreach (int item in Enum.GetValues(typeof(ButtonNameType)))
                {
                    //This actual adding to the list is happening here..
                    EclipseProgrammableModel eclipseButton = (EclipseProgrammableModel)CurrentPersonalityModel.AddCollections<EclipseProgrammableModel>(this, _eclipseProgButtonsList);
                    eclipseButton.Names = (ButtonNameType)item;
                    if (eclipseButton.Names == ButtonNameType.P1_SET)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.PRIORITY_ONE;

                    }
                    else if (eclipseButton.Names == ButtonNameType.P1_LOCK)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.P1_LOCK;

                    }
                    else if (eclipseButton.Names == ButtonNameType.P1_UNLOCK)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.P1_UNLOCK;

                    }
                    else if (eclipseButton.Names == ButtonNameType.EMERGENCY)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.FUNC_EMERGENCY_CALL;

                    }
                    else if(eclipseButton.Names==ButtonNameType.V_UP)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.VOLUME_UP;
                    }
                    else if (eclipseButton.Names == ButtonNameType.V_DOWN)
                    {
                        eclipseButton.SelectedOpcode = ButtonFuncType.VOLUME_DN;

                    }                    
                    else
                    {
                        //This is the means of assigning Default Function value Null to all those that are other than the above said buttons
                        eclipseButton.SelectedOpcode = ButtonFuncType.NULL;

                    }                       
                    
                    
                }

                //Special Case - Preserving During Backup
                if (backUpRequired)
                {
                    //idx becomes the current index...
                    int idx = 0;

                    (_eclipseProgButtonsList.ToList<ChildDataElementModel>()).ForEach(x => ((EclipseProgrammableModel)x).IsModelupdated = false);

                    //Now to update the back up to the new model.. i.e., to preserve the previously stored button details.
                    foreach (EclipseProgrammableModel eclipseButtonBackUp in eclipseProgButtonListBackUp)
                    {
                        //This is mainly used for the scenario - Firmware upgrade..., and now the model goes from X11 = 11 to X19 = 19 , etc.
                        //With replacement. Typically it has to go from X1 - X47, or any value that is greater than X19, else nothing would happen.
                        if ( idx >= EclipseProgButtonsList.Count )
                        {
                            idx = 0;
                        }
                        EclipseProgrammableModel eclipseButtonNew = (EclipseProgrammableModel)_eclipseProgButtonsList[idx];
                        bool enableAssignment = true;
                        // When slots don't line up the new list is searched by name; a name
                        // missing from the new enum is dropped.
                        if(eclipseButtonBackUp.Names!= eclipseButtonNew.Names)
                        {
                            enableAssignment = false;
                            for(int i=0; i<Enum.GetValues(typeof(ButtonNameType)).Length; i++)
                            {
                                if(((EclipseProgrammableModel)_eclipseProgButtonsList[i]).Names == eclipseButtonBackUp.Names)
                                {
                                    eclipseButtonNew = (EclipseProgrammableModel)_eclipseProgButtonsList[i];
                                    idx = i;
                                    enableAssignment = true;
                                    break;
                                }
                            }
                         
                        }
                        // The first backup with a given name wins; later duplicates of that name
                        // are skipped.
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

                            // On XL mobile radios a carried-over CALL_ALERT is replaced by
                            // PRIORITY_TWO.
                            if ((eclipseButtonNew.SelectedOpcode == ButtonFuncType.CALL_ALERT) && RPM2_Utilities.CommonFunctionalities.IsXLMobile(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) )
                            {                              
                                eclipseButtonNew.SelectedOpcode = ButtonFuncType.PRIORITY_TWO;                                
                            }

                            eclipseButtonNew.IsModelupdated = true;
                        }

                        
                        idx++;
                    }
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
                // Runs after the parent references are set, since the child checks depend on them.
                eclipseProgModels.RunBusinessRule();

            }
        }


        /// <summary>
        /// Method to run business rule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Every business rule run rechecks the list shape and rebuilds or repairs it if it no
            // longer matches the enum.
            BuildDefaultList();
        }

    }
}
