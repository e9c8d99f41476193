using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Model class for Tone Encode. Contains properties for Tone Encode Sequence List, Selected Sequence, 
    /// Selected Sequence Trigger Polarity and System Based Trigger.
    /// </summary>
    public class ToneEncodeModel : OptionsBase
    {
        #region Constructor
        /// <summary>
        /// Default constructor to create a new instance of ToneEncodeModel.
        /// </summary>
        public ToneEncodeModel()
        {
            // Unlike the timer model, this constructor does not call SetDefaultValues, so the
            // fields stay null until a caller sets defaults.
            ElementName = "Tone Encode Options";
        }
        #endregion

        #region Properties
        /// <summary>
        /// The collection is created lazily, so this getter never returns null. AssignReferenceOnID
        /// reads the collection through this getter.
        /// </summary>
        public ObservableCollection<OptionsBase> ToneSequencesList
        {
            get
            {
                if (_toneSequences == null)
                {
                    _toneSequences = new ObservableCollection<OptionsBase>();
                }
                return _toneSequences;
            }
            set
            {
                _toneSequences = value;
            }
        }

        string _selectedToneBasedOn;
        /// <summary>
        /// Tone based on selected.
        /// </summary>
        [CompareProperty("Tone Based On", 1)]
        public string SelectedToneEncodeBasedOn
        {
            get
            {
                return _selectedToneBasedOn;
            }
            set
            {
                // Validation only reruns when the text actually changes.
                if (value != _selectedToneBasedOn)
                {
                    _selectedToneBasedOn = value;
                    ValidateToneBasedOn();
                }
            }
        }

        ToneSequencesModel _selectedToneSequence;
        /// <summary>
        /// Holds the current selected tone sequence.
        /// </summary>
        [CompareProperty("Tone Sequence", 2, true, "ToneEncodeSequence")]
        [CompareNodeItemData("", "")]
        public ToneSequencesModel SelectedToneSequence
        {
            get
            {
                return _selectedToneSequence;
            }
            set
            {
                if (value != _selectedToneSequence)
                {
                    // The previous sequence's flag is cleared before switching, so only the newly
                    // selected sequence can stay flagged.
                    if (value != null && SelectedToneSequence != null)
                    {
                        SelectedToneSequence.ValidateToneBasedOn(false);
                    }
                    this._selectedToneSequence = value;
                    ValidateToneBasedOn();
                }
            }
        }

        string _selectedToneSequenceString;
        /// <summary>
        /// Holds the selected tone sequence as a string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedToneSequenceString
        {
            get
            {
                return _selectedToneSequenceString;
            }
            set
            {
                _selectedToneSequenceString = value;
            }
        }

        string _selectedToneTriggerPolarity;
        /// <summary>
        /// Tone Encode Trigger polarity.
        /// </summary>
        [CompareProperty("Tone Encode Trigger Polarity", 3)]
        public string SelectedToneTriggerPolarity
        {
            get
            {
                return _selectedToneTriggerPolarity;
            }
            set
            {
                _selectedToneTriggerPolarity = value;
            }
        }

        string _selectedSystemBasedTrigger;
        /// <summary>
        /// Holds the selected system based trigger.
        /// </summary>
        [CompareProperty("System Based Trigger", 4)]
        public string SelectedSystemBasedTrigger
        {
            get
            {
                return _selectedSystemBasedTrigger;
            }
            set
            {
                _selectedSystemBasedTrigger = value;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method to validate the on validate tone based on.
        /// </summary>
        public void ValidateToneBasedOn()
        {
            if (SelectedToneEncodeBasedOn == ToneEncodeOption.ToneBasedOn.TwoToneSeq.GetDescriptionFromEnumValue())
            {
                // The check applies only with exactly two sequences. The sequences are flagged
                // when both use the same encoding trigger and at least one of them has tone
                // frequencies, so the two could conflict.
                if (ToneSequencesList != null && ToneSequencesList.Count == 2 && SelectedToneSequence != null)
                {
                    // Each list item is cast to ToneSequencesModel; an item of another type would
                    // give null here and cause a NullReferenceException.
                    if ((ToneSequencesList[0] as ToneSequencesModel).SelectedEncodingTrigger ==
                        (ToneSequencesList[1] as ToneSequencesModel).SelectedEncodingTrigger)
                    {
                        EncodeTypeModel firstSetEncorder = (ToneSequencesList[0] as ToneSequencesModel).ToneEncodeType;
                        EncodeTypeModel secondSetEncorder = (ToneSequencesList[1] as ToneSequencesModel).ToneEncodeType;
                        if ((firstSetEncorder != null && firstSetEncorder.ToneFrequencyList.Count > 0) ||
                        (secondSetEncorder != null && secondSetEncorder.ToneFrequencyList.Count > 0))
                        {
                            // Each encode type and its list are null-checked before its Count is read.
                            if ((firstSetEncorder != null && firstSetEncorder.ToneFrequencyList != null &&
                                    firstSetEncorder.ToneFrequencyList.Count > 0) ||
                                    (secondSetEncorder != null && secondSetEncorder.ToneFrequencyList != null &&
                                    secondSetEncorder.ToneFrequencyList.Count > 0))
                            {
                                SelectedToneSequence.ValidateToneBasedOn(true);
                            }
                        }
                        else
                        {
                            SelectedToneSequence.ValidateToneBasedOn(false);
                        }
                    }
                    else
                    {
                        SelectedToneSequence.ValidateToneBasedOn(false);
                    }
                }
            }
            else
            {
                if (SelectedToneSequence != null)
                {
                    SelectedToneSequence.ValidateToneBasedOn(false);
                }
            }
        }

        #region [ToneEncodeList]
        /// <summary>
        /// Method is used to set the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _selectedToneBasedOn = ToneEncodeOption.ToneBasedOn.TwoToneSeq.GetDescriptionFromEnumValue();
            _selectedToneTriggerPolarity = ToneEncodeOption.TriggerPolarity.ActiveHigh.GetDescriptionFromEnumValue();
            _selectedToneSequenceString = string.Empty;
        }

        /// <summary>
        /// Method is used to assign reference.
        /// </summary>
        public override void AssignReferenceOnID()
        {            
            base.AssignReferenceOnID();
            // Each child sequence receives the personality before its own references and rules
            // run, because its validation needs the personality.
            foreach (OptionsBase toneSequence in ToneSequencesList)
            {
                toneSequence.CurrentPersonalityModel = CurrentPersonalityModel;
                toneSequence.AssignReferenceOnID();
                toneSequence.RunBusinessRule();
            }
        }

        /// <summary>
        /// Method is used to run business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateToneBasedOn();
        }
        #endregion [ToneEncodeList]
        #endregion

        #region Private Members
        private ObservableCollection<OptionsBase> _toneSequences;        
        #endregion
    }
}
