/*
 * Presents a tone-encode settings screen: three fixed option lists, two tone sequences, and the
 * add, remove and reset actions on each sequence's tone list. Every selected value is read from
 * and written to one ToneEncodeModel, which either constructor obtains from the personality model.
 * The private `_validationflag` decides which change notification each setter raises;
 * SetDefaultToneEncode and ResetToneEncode turn it on while they write initial values. The option
 * lists must be built before defaults are applied, because SetDefaultToneEncode reads
 * SystemBasedTriggerSource[0] and the first entry of ToneSequenceSource. After every selection,
 * add, remove or reset, IsCreateReachedCount is re-announced so the view re-reads whether another
 * tone may be created.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{    
   
    /// <summary>
    /// Keeps no selection state of its own: each Selected* property reads and writes
    /// CurrentToneEncodeModel. Its view-side lists are rebuilt by the Get* methods, and each Get*
    /// call replaces the previous list.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]    
    public class ToneEncodeViewModel : ErrorModelBase
    {
        #region ' Global Declarations '

        #region ' Private Variable '

        /// <summary>
        /// Holds the ToneBasedOn data source
        /// </summary>
        List<string> _toneBasedOnSource;


        /// <summary>
        /// Holds the ToneTriggerPolarity data source
        /// </summary>
        List<string> _toneTriggerPolaritySource;


        /// <summary>
        /// Holds the ToneSequence data source
        /// </summary>
        List<ToneSequenceOption> _toneSequenceSource;

        /// <summary>
        /// Holds the SystemBasedTrigger data source
        /// </summary>
        List<string> _systemBasedTriggerSource;

        /// <summary>
        /// Hold current encode model 
        /// </summary>
        private ToneEncodeModel _currentToneEncodeModel;

        /// <summary>
        /// Check validation flag
        /// </summary>
        private bool _validationflag = false;

        #endregion

        #endregion

        #region " Constructor "

        /// <summary>
        /// Constructure to initialize tone Encode view model
        /// </summary>
        public ToneEncodeViewModel()
        {
            // On any failure the base is disposed before the exception is rethrown, so a partly
            // built instance does not keep the resources that base construction acquired.
            try
            {
                // Set current Element
                _currentToneEncodeModel = CurrentPersonalityModel.CreateOption<ToneEncodeModel>(ViewModelEnum.ToneEncode);
                // The model returned by CreateOption is also made the base's CurrentElement, so
                // the base works on the same model the properties below edit.
                this.CurrentElement = this.CurrentToneEncodeModel;

                // Do not need to listen for computation
                this.CurrentToneEncodeModel.CurrentPersonalityModel = null;

                // These three calls must come before SetDefaultToneEncode, which reads
                // SystemBasedTriggerSource.
                GetToneBasedOn();

                GetToneTriggerPolarity();

                GetSystemBasedTriggerSource();

                // The sequence list is left empty here, so SetDefaultToneEncode skips its
                // sequence-selection step and sets only the three top-level values.
                this.ToneSequenceSource = new List<ToneSequenceOption>();
                this.SetDefaultToneEncode();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        ///  constructor for UI realted to personlity model
        /// </summary>
        /// <param name="options"></param>
        /// <param name="option"></param>
        /// <param name="windowManager"></param>
        public ToneEncodeViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(options, option, windowManager)
        {
            // Same failure handling as the parameterless constructor: dispose the base, then
            // rethrow.
            try
            {
                // Get the ToneEncodeModel from the personalitymodel
                _currentToneEncodeModel = options.GetOption<ToneEncodeModel>(ViewModelEnum.ToneEncode);

                // Unlike the parameterless constructor, this one also builds the sequence list
                // from the model, creating two sequences when the model has none.
                GetToneBasedOn();

                GetToneTriggerPolarity();

                GetSystemBasedTriggerSource();

                //Get the datasource of ToneSequence
                GetToneSequencOptionSource();

                // Set the default ToneEncode values
                if (this.SelectedToneSequence == null)
                {
                    // Defaults are applied only when the model's stored sequence matches no entry
                    // in ToneSequenceSource (see the SelectedToneSequence getter), so values
                    // loaded from an existing model are kept.
                    this.SetDefaultToneEncode();
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion
        

        #region ' Public Property '   

        /// <summary>
        /// Property to Get ToneBaseOn Datasource
        /// </summary>
        public List<string> ToneBasedOnSource
        {
            get { return _toneBasedOnSource; }
        }

        /// <summary>
        /// True when the active radio ID is an XL type or one of the eleven radios listed below,
        /// and false for every other radio. It is re-read from the personality synopsis on each
        /// access. IsCreateReachedCount returns false for every encode type unless this is true.
        /// </summary>
        public Boolean IsSuportedRadioType
        {
            get
            {
                Boolean check = false;
                int RadioID = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                if (!CommonFunctionalities.IsXLType(RadioID) && 
                    RadioID != Convert.ToInt32(Radios.XTS1500II) && 
                    RadioID != Convert.ToInt32(Radios.XTS3500II) && 
                    RadioID != Convert.ToInt32(Radios.XTS2500II) &&
                    RadioID != Convert.ToInt32(Radios.XTS5000II) && 
                    RadioID != Convert.ToInt32(Radios.DEP570) && 
                    RadioID != Convert.ToInt32(Radios.XTL2500II) && 
                    RadioID != Convert.ToInt32(Radios.XTL1500II) &&
                RadioID != Convert.ToInt32(Radios.XIRP7660II) && 
                RadioID != Convert.ToInt32(Radios.DST600) && 
                RadioID != Convert.ToInt32(Radios.DST300) && 
                RadioID != Convert.ToInt32(Radios.XIRP7668II))
                {   
                    check = false;
                }
                else {
                    check = true;
                }
            
                return check;
            }
        }

        /// <summary>
        /// Property to Get\Set SelectedToneBaseOn
        /// </summary>
        public string SelectedToneEncodeBasedOn
        {
            // Returns the model's value directly, so it reflects edits made to the model from
            // elsewhere.
            get
            {
                return this.CurrentToneEncodeModel.SelectedToneEncodeBasedOn;
            }
            set
            {
                // Only this setter skips an unchanged value. The other Selected* setters write and
                // notify even when the value is the same.
                if (this.CurrentToneEncodeModel.SelectedToneEncodeBasedOn != value)
                {
                    this.CurrentToneEncodeModel.SelectedToneEncodeBasedOn = value;

                    // With the flag on, NotifyOfPropertyChange is used; otherwise
                    // RaisePropertyChanged is used. SetDefaultToneEncode and ResetToneEncode turn
                    // the flag on so their initial values take the first path.
                    if (this._validationflag)
                        this.NotifyOfPropertyChange("SelectedToneEncodeBasedOn");
                    else
                        RaisePropertyChanged("SelectedToneEncodeBasedOn");
                }                
            }
        }

        /// <summary>
        /// Property to Get\Set ToneSequence data source
        /// </summary>
        public List<ToneSequenceOption> ToneSequenceSource
        {
            get { return _toneSequenceSource; }
            set
            {
                _toneSequenceSource = value;
                // Assigning a new list raises the change notification, so a bound view picks up
                // the new instance rather than keeping the old one.
                this.NotifyOfPropertyChange("ToneSequenceSource");
            }
        }

        /// <summary>
        /// Property to Get\Set SelectedToneSequence
        /// </summary>
        public ToneSequenceOption SelectedToneSequence
        {
            get
            {
                // Finds the entry in ToneSequenceSource whose ToneEncodeSequence text equals the
                // model's stored sequence, and returns the view's own object rather than the
                // model. Returns null when the model has no selection, the source is null, or no
                // entry matches.
                if (CurrentToneEncodeModel.SelectedToneSequence != null && ToneSequenceSource != null)
                {
                    foreach (ToneSequenceOption item in ToneSequenceSource)
                    {
                        if (CurrentToneEncodeModel.SelectedToneSequence.ToneEncodeSequence == item.ToneEncodeSequence)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
            set
            {
                // The value must be non-null, since its members are read at once. The model stores
                // both the sequence model and its label text, and the getter matches on the label.
                CurrentToneEncodeModel.SelectedToneSequence = value.CurrentToneSequencesModel;
                CurrentToneEncodeModel.SelectedToneSequenceString = value.ToneEncodeSequence;
                if (this._validationflag)
                    this.NotifyOfPropertyChange("SelectedToneSequence");
                else
                    RaisePropertyChanged("SelectedToneSequence");
        
               // Changing the sequence changes which tone list and encode type the Create check
               // uses, so that result is re-announced as well.
               this.NotifyOfPropertyChange("IsCreateReachedCount");
            }
        }

        /// <summary>
        /// Property to Get ToneTriggerPolarity Datasource
        /// </summary>
        public List<string> ToneTriggerPolaritySource
        {
            get { return _toneTriggerPolaritySource; }
        }

        /// <summary>
        /// Property to Get\Set SelectedToneTriggerPolarity
        /// </summary>
        public string SelectedToneTriggerPolarity
        {
            get
            {
                return this.CurrentToneEncodeModel.SelectedToneTriggerPolarity;
            }
            set
            {
                this.CurrentToneEncodeModel.SelectedToneTriggerPolarity = value;

                if (this._validationflag)
                    this.NotifyOfPropertyChange("SelectedToneTriggerPolarity");
                else
                    RaisePropertyChanged("SelectedToneTriggerPolarity");
            }
        }

        /// <summary>
        /// Property to Get SystemBasedTriggerSource
        /// </summary>
        public List<string> SystemBasedTriggerSource
        {
            get { return _systemBasedTriggerSource; }
        }


        /// <summary>
        /// Property to Get\Set SelectedSystemBasedTrigger
        /// </summary>
        public string SelectedSystemBasedTrigger
        {
            get
            {
                return this.CurrentToneEncodeModel.SelectedSystemBasedTrigger;
            }
            set
            {
                this.CurrentToneEncodeModel.SelectedSystemBasedTrigger = value;

                if (this._validationflag)
                    this.NotifyOfPropertyChange("SelectedSystemBasedTrigger");
                else
                    RaisePropertyChanged("SelectedSystemBasedTrigger");
            }
        }

        /// <summary>
        /// Tells whether another tone may be created for the selected sequence. Requires a non-null
        /// SelectedToneSequence. The getter also calls ValidateToneBasedOn on the model on every
        /// read.
        /// </summary>
        public Boolean IsCreateReachedCount
        {
            get
            {
                int MaxCustomToneCount = 1050;
                int MaxCustomToneCount2000 = 1051;
                int count;
                // A null tone list counts as zero tones.
                if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList == null)
                {
                    count = 0;
                }
                else
                {
                    count = SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count;
                }
                
                CurrentToneEncodeModel.ValidateToneBasedOn();
                // Tone limits apply only when IsSuportedRadioType is true. For TwoToneA a new tone
                // is allowed below 2 tones: 1 tone gives true, 2 give false.
                if (SelectedToneSequence.ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.TwoToneA) && IsSuportedRadioType)
                {
                    if (count >= 2)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (SelectedToneSequence.ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.Tone16) && IsSuportedRadioType)
                {
                    // Tone16 allows a new tone below 10 tones: 9 gives true, 10 gives false.
                    if (count >= 10)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (SelectedToneSequence.ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.DTMF) && IsSuportedRadioType)
                {
                     // DTMF allows a new tone below 5 tones, unless the first tone's frequency,
                     // converted to the local culture, lies in the range from 1050 up to but not
                     // including 1051. For example, 3 tones with a first frequency of 1050.5 give
                     // false, 3 tones with 1049 give true, and 5 tones give false.
                     if(count < 5)
                     {
                         if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count > 0)
                         {
                             if (Convert.ToDecimal(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(SelectedToneSequence.ToneEncodeType.ToneFrequencyList[0].ToneFrequency).ToString()) >= MaxCustomToneCount)
                             {
                                 if (Convert.ToDecimal(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(SelectedToneSequence.ToneEncodeType.ToneFrequencyList[0].ToneFrequency).ToString()) < MaxCustomToneCount2000)
                                 {
                                     return false;
                                 }
                             }
                         }
                         return true;

                     }
                        
                }
                // Reached for an encode type other than these three, for an unsupported radio, or
                // for DTMF with 5 or more tones.
                return false;
            }
        }

        /// <summary>
        /// Property to Get current tone encode model
        /// </summary>
        public ToneEncodeModel CurrentToneEncodeModel
        {
            // There is no setter; the model is fixed by the constructor that ran.
            get { return _currentToneEncodeModel; }
        }
        #endregion

        #region " Methods "

        /// <summary>
        /// Deactivates the selected tone sequence and this view model
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // The selected sequence is deactivated before the base. A selected sequence must
            // exist, or this call throws.
            SelectedToneSequence.ViewModelDeactivate();
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Get Tone Based On Data source
        /// </summary>
        public void GetToneBasedOn()
        {
            // Tone Base On Source
            _toneBasedOnSource = new System.Collections.Generic.List<string>();
            // The order matters: SetDefaultToneEncode and ResetToneEncode assign the Antenna
            // description, so it must stay one of these entries.
            _toneBasedOnSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.Antenna));
            _toneBasedOnSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.External));
        }

        /// <summary>
        /// Get Tone  Trigger Polarity Data source
        /// </summary>
        public void GetToneTriggerPolarity()
        {
            // Tone Trigger Polarity Source
            _toneTriggerPolaritySource = new System.Collections.Generic.List<string>();
            // Values are enum descriptions, which are the same strings the Selected* properties
            // store in the model.
            _toneTriggerPolaritySource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.TriggerPolarity.Active));
            _toneTriggerPolaritySource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.TriggerPolarity.Inactive));
        }
        /// <summary>
        /// Used to Get ToneSequenceOption SourceFrom ToneEncode
        /// </summary>
        public void GetToneSequencOptionSource()
        {
            // A fresh list is assigned through the property, so the change is announced even when
            // it ends up with the same contents.
            this.ToneSequenceSource = new List<ToneSequenceOption>();
            // A model with no sequences gets exactly two new ones, labelled Sequence1 and
            // Sequence2 by loop index. Each is created through AddCollections with the model's own
            // ToneSequencesList, and the result is wrapped in a ToneSequenceOption.
            if (CurrentToneEncodeModel.ToneSequencesList.Count == 0)
            {                
                int i = 0;
                while (i < 2)
                {
                    ToneSequenceOption toneSequenceOption = new ToneSequenceOption(CurrentPersonalityModel.AddCollections<ToneSequencesModel>(CurrentToneEncodeModel, CurrentToneEncodeModel.ToneSequencesList) as ToneSequencesModel);
                    if (i == 0)
                    {
                        toneSequenceOption.ToneEncodeSequence  = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneSequence.Sequence1);
                    }
                    else if (i == 1)
                    {
                        toneSequenceOption.ToneEncodeSequence  = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneSequence.Sequence2);
                    }
                    this.ToneSequenceSource.Add(toneSequenceOption);
                    i++;
                }
            }
            else
            {
                // Existing sequence models are wrapped in their stored order, so index 0 is
                // whatever the model holds first.
                foreach (ToneSequencesModel toneSequenceModel in CurrentToneEncodeModel.ToneSequencesList)
                {
                    ToneSequenceOption toneSequenceOption = new ToneSequenceOption(toneSequenceModel);                    
                    this.ToneSequenceSource.Add(toneSequenceOption);
                }
            }
        }

        /// <summary>
        /// Get System Based Trigger Data source
        /// </summary>
        public void GetSystemBasedTriggerSource()
        {
            // System Based Trigger Source
            _systemBasedTriggerSource = new System.Collections.Generic.List<string>();
            // Order matters: SetDefaultToneEncode picks index 0, which is None, the same value
            // ResetToneEncode sets explicitly.
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.None));
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.AliasCallId));
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.DisableStateOutput));
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.All));
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.AmbientNoise));
            _systemBasedTriggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.SiteId));
        }

        /// <summary>
        /// To Set Default Values To ToneBased on
        /// </summary>
        public void SetDefaultToneEncode()
        {
            // Records whether the flag was already on, so that only a flag this method turned on
            // is turned off again at the end.
            bool wasValidating = false;

           if (this._toneSequenceSource != null && _toneSequenceSource.Count > 0)
            {
                // Selecting index 0 stores it in the model. The following lines then reach that
                // same object through the getter and re-assign its own label while the sequence's
                // flag is on.
                SelectedToneSequence = _toneSequenceSource[0];            
               SelectedToneSequence._validationflag = true;
               SelectedToneSequence.ToneEncodeSequence = _toneSequenceSource[0].ToneEncodeSequence;
               SelectedToneSequence._validationflag = false;
            }

            // Set validation flag to true. Since setting the initial value
            // should not clear the errors
           if(_validationflag)
           {
               wasValidating = true;
           }
           else
           {
               _validationflag = true;
           }

            // Defaults are Antenna, Active, and the first system-based trigger, or null if that
            // list is empty.
            this.SelectedToneEncodeBasedOn = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.Antenna);
            this.SelectedToneTriggerPolarity = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.TriggerPolarity.Active);
            this.SelectedSystemBasedTrigger = this.SystemBasedTriggerSource.Count > 0 ? this.SystemBasedTriggerSource[0] : null;

            // Set validation flag to false
            if (!wasValidating)
            {
                _validationflag = false;
            }
        }

         /// <summary>
        /// Used to Add ToneFrequency
        /// </summary>
        public void AddToneFrequencySettting()
        {
            // Logs the method name, message and stack trace of any failure, then rethrows it.
            try
            {
                int availableToneNumber;
                // A null tone list counts as zero tones. With n tones, the next number defaults to
                // n + 1.
                if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList == null)
                {
                    availableToneNumber = 0;
                }
                else
                {
                    availableToneNumber = SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count;
                }
                RaisePropertyChanged("ToneNumber");
                availableToneNumber += 1; //Select the next in the list

                int freeToneNumber = 0;
                // When ToneFrequency options is not null
                //To check empty space in list
                if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList != null)
                {
                    // Checks numbers 1 through n against the existing tone numbers, compared as
                    // strings. Each outer pass overwrites freeToneNumber, so only the check for i
                    // = n decides the result: it is n when no tone holds n, and 0 otherwise.
                    // Examples: tones {1,2,3} give 0, so the new number is 4; tones {1,2,4} give
                    // 3, so the new number is 3.
                    int i = 1;
                    while (i < availableToneNumber)
                    {
                        foreach (ToneFrequencySetting option in SelectedToneSequence.ToneEncodeType.ToneFrequencyList)
                        {
                            if (option.ToneNumber == i.ToString())
                            {
                                freeToneNumber = 0;
                                break;
                            }
                            freeToneNumber = i;
                        }
                        i = i + 1;
                    }
                    availableToneNumber = (freeToneNumber == 0) ? availableToneNumber : freeToneNumber;
                }
                // The new setting is created through AddCollections on the encode-type model and
                // its ToneFrequencyList. It is then added separately to the view-side
                // ToneFrequencyList below.
                ToneFrequencySetting toneNumberSettings = new ToneFrequencySetting(CurrentPersonalityModel.AddCollections<ToneFrequencySettingModel>(SelectedToneSequence.ToneEncodeType.CurrentEncodeTypeModel, SelectedToneSequence.ToneEncodeType.CurrentEncodeTypeModel.ToneFrequencyList) as ToneFrequencySettingModel);                
                // The setting is given its sequence label and encode type before its number, and
                // SetToneNumberAndToneFrequency receives the number as text.
                toneNumberSettings.SelectedToneSequence = SelectedToneSequence.ToneEncodeSequence;
                toneNumberSettings.SelectedEncodeType = SelectedToneSequence.ToneEncodeType.SelectedToneEncodeType;
                toneNumberSettings.SetToneNumberAndToneFrequency(availableToneNumber.ToString());
                this.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Add(toneNumberSettings);
                // After the add, the count is at least 1, so HasFrequencySetting is set to true.
                // The sequence's flag is on only while that value is written.
                if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count > 0) 
                {                        
                        SelectedToneSequence._validationflag = true;
                        SelectedToneSequence.ToneEncodeType.HasFrequencySetting = true;
                        SelectedToneSequence._validationflag = false;
                    
                }
                else
                {
                    SelectedToneSequence._validationflag = true;
                    SelectedToneSequence.ToneEncodeType.HasFrequencySetting = false;
                    SelectedToneSequence._validationflag = false;
                }           

                // The tone count has changed, so the Create check is re-announced.
                this.NotifyOfPropertyChange("IsCreateReachedCount");
            }
            catch (Exception exp)
            {
                object[] traceArgs = { "AddToneFrequencySettting()", exp.Message, exp.StackTrace };
                Logger.Error(Logger.ScreenType.GeneralUI_Screens, "ToneEncodeViewModel", traceArgs);
                throw;
            }
        }

        /// <summary>
        /// Handles the removal of the selected tone frequency settings
        /// </summary>
        public void OnRemoveFrequencySetting()
        {
            // Proceeds only when there are tones, a non-null selection, and the user answers Yes.
            // Because the conditions are joined with &&, the dialog appears only after the other
            // conditions pass.
            if (SelectedToneSequence.ToneEncodeType.ToneFrequencyList != null && SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count > 0 &&
                SelectedToneSequence.ToneEncodeType.SelectedToneFrequency != null && DeleteConfirmationDialogHandle())
            {
                // Each selected setting is removed from the view list. The first model entry with
                // the same ToneNumber is then removed from the encode-type model's list, and the
                // setting is disposed.
                foreach (ToneFrequencySetting frequencySetting in SelectedToneSequence.ToneEncodeType.SelectedToneFrequency)
                {
                    SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Remove(frequencySetting);
                    ToneFrequencySettingModel frequencyModel = null;
         
                    foreach (ToneFrequencySettingModel localModelModel in SelectedToneSequence.ToneEncodeType.CurrentEncodeTypeModel.ToneFrequencyList)
                    {
                        if (localModelModel.ToneNumber == frequencySetting.ToneNumber)
                        {
                            frequencyModel = localModelModel;
                            break;
                        }
                    }
                    // Remove from the original location
                    if (frequencyModel != null)
                    {
                        SelectedToneSequence.ToneEncodeType.CurrentEncodeTypeModel.ToneFrequencyList.Remove(frequencyModel);
                    }
                    if (frequencySetting != null)
                    {
                        ((IDisposable)frequencySetting).Dispose();
                    }
                }

                // Refresh the tone numbers
                foreach (ToneFrequencySetting frequencySet in SelectedToneSequence.ToneEncodeType.ToneFrequencyList)
                {
                    // Remaining tones are renumbered 1..n by their position in the list. For
                    // example, removing tone 2 from 1,2,3 leaves 1,3, which become 1,2. Each
                    // tone's flag is on while its number is rewritten.
                    frequencySet._validationflag = true;
                    int index = SelectedToneSequence.ToneEncodeType.ToneFrequencyList.IndexOf(frequencySet) + 1;
                    frequencySet.ToneNumber = index.ToString();
                    frequencySet._validationflag = false;
                }
            }

            // Runs even when nothing was removed or the user answered No.
            this.NotifyOfPropertyChange("IsCreateReachedCount");
        }

         /// <summary>
        /// When remove the selected tone call this delete confirmation
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            // Shows a translated Yes/No box and returns true only for Yes. Closing the box any
            // other way counts as No.
            return (RPMMessageBox.Show((RPM2_Utilities.Translator.Translate.Translate("AreYouSureRefDelMsg")).ToString(), (RPM2_Utilities.Translator.Translate.Translate("DeleteHeader")).ToString(), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes);
        }

        /// <summary>
        /// To Reset  ToneEncode
        /// </summary>
        public void ResetToneEncode()
        {
            // Logs the method name, message and stack trace of any failure, then rethrows it.
            try
            {
                // The validation flag needs to be set to true, otherwise the validation will be cleared
                this._validationflag = true;
                // The three top-level values return to Antenna, Active and None.
                this.SelectedToneEncodeBasedOn = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneBasedOn.Antenna);
               
                this.SelectedToneTriggerPolarity = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.TriggerPolarity.Active);
                this.SelectedSystemBasedTrigger = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.SystemBasedTrigger.None);
          

                // The flag is turned off before the per-sequence loop, which uses each sequence's
                // own flag instead.
                this._validationflag = false;

                // Clear the Tone Encode Sequence from 1 to 2
                 foreach (ToneSequenceOption toneSequenceResetItem in ToneSequenceSource)
                {
                    if (toneSequenceResetItem != null)
                    {
                        // Each sequence returns to fixed values: Always trigger, Active polarity,
                        // not audible at transmit, delays of "0.00", repeat "2110", and the first
                        // entry of its EncodeTypeSource. The sequence's flag stays on throughout.
                        toneSequenceResetItem._validationflag = true;
                        toneSequenceResetItem.IsResetCalled = true;
                                               
                        toneSequenceResetItem.IsResetCalled = false;                       
                        toneSequenceResetItem.SelectedEncodingTrigger = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.Always);
                        toneSequenceResetItem.SelectedSequenceTriggerPolarity = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.TriggerPolarity.Active);
                        toneSequenceResetItem.AudibleAtTransmit = false;
                        toneSequenceResetItem.StartDelay = "0.00";
                        toneSequenceResetItem.EndDelay = "0.00";
                        toneSequenceResetItem.RepeatTone = "2110";

                        // The model-side tone list, its error and the selection are cleared only
                        // when the view-side list has entries. The view-side list itself is
                        // cleared in every case, so it must be non-null here.
                        if (toneSequenceResetItem.ToneEncodeType.ToneFrequencyList != null && toneSequenceResetItem.ToneEncodeType.ToneFrequencyList.Count > 0)
                        {                                                                                    
                              toneSequenceResetItem.ToneEncodeType.CurrentEncodeTypeModel.RemoveError();
                              toneSequenceResetItem.ToneEncodeType.CurrentEncodeTypeModel.ToneFrequencyList.Clear();
                              toneSequenceResetItem.ToneEncodeType.SelectedToneFrequency.Clear();
                        }
                        toneSequenceResetItem.ToneEncodeType.ToneFrequencyList.Clear();
                         toneSequenceResetItem.ToneEncodeType = toneSequenceResetItem.EncodeTypeSource[0];
                        toneSequenceResetItem._validationflag = false;
                    }
                }
                
                // Reselects the first sequence, so ToneSequenceSource must hold at least one
                // entry.
                SelectedToneSequence = ToneSequenceSource[0];
                this.NotifyOfPropertyChange("IsCreateReachedCount");
            }
            catch (Exception exp)
            {
                 object[] traceArgs = { "ResetToneEncode()", exp.Message, exp.StackTrace };
                 Logger.Error(Logger.ScreenType.GeneralUI_Screens, "ToneEncodeViewModel", traceArgs);
                throw;
            }          
            
        }

        /// <summary>
        /// To raise property change for Create button.
        /// </summary>
        public void RaiseIsCreateReachedCount()
        {
            // Lets other objects refresh the Create check after changing tones without going
            // through this view model.
            this.NotifyOfPropertyChange("IsCreateReachedCount");
        }

        /// <summary>
        /// To calculate total number of valid tones
        /// </summary>
        /// <returns></returns>
        public int GetNumValidTones()
        {
            // Adds each sequence's own count of valid tones. For example, 3 in the first and 2 in
            // the second give 5.
            int totalValidTones = 0; //Start out assuming no tones are defined
            for (int j = 0; j < 2; j++) //Check both sequences
            {
                // Reads indexes 0 and 1, so the source must hold at least two entries. Null
                // entries add nothing.
                ToneSequenceOption sequence = ToneSequenceSource[j];
             
                    if (sequence != null)
                    {
                        totalValidTones = sequence.GetNumValidTones() + totalValidTones;
                    }
            }
            return totalValidTones;
        }

        #endregion

        #region " Dispose "

        /// <summary>
        /// To Dispose data
        /// </summary>
        /// <param name="isDisposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool isDisposing)
        {
            // Forwards directly to the base with no extra cleanup.
            base.Dispose(isDisposing);
        }
        #endregion
      
    }
}
