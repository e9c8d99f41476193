/*
 * Wraps one encode type model: the selected type name passes straight through to the model, while
 * each tone frequency model is wrapped into a ToneFrequencySetting view model held in an
 * observable list. The model constructor builds from an existing model. The parameterless
 * constructor instead looks up the ToneSequenceOption registered as the current personality view
 * model's EncodeTypeNameHolder and adds a fresh model to that sequence. Deactivation deactivates
 * every frequency item before the base class runs.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using RPM2_Model;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Reflection;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class EncodeType : ErrorModelBase
    {
        private string _selectedToneEncodeType;
        /// <summary>
        /// Reads and writes go to CurrentEncodeTypeModel, so the model must be assigned before this
        /// property is touched.
        /// </summary>
        public string SelectedToneEncodeType
        {
            get
            {
                return CurrentEncodeTypeModel.SelectedToneEncodeType;
            }
            set
            {
                CurrentEncodeTypeModel.SelectedToneEncodeType = value;
                NotifyOfPropertyChange("SelectedToneEncodeType");
            }
        }


        private ObservableCollection<ToneFrequencySetting> _toneFrequencyList;
        [CompareProperty("Tone Frequencies", 12, false, "", "ToneNumber")]
        public ObservableCollection<ToneFrequencySetting> ToneFrequencyList
        {
            // Every read recomputes HasFrequencySetting, which is true only for a non-null list
            // with at least one item, so reading the list also raises a HasFrequencySetting change
            // notification.
            get
            {
                if (_toneFrequencyList != null && _toneFrequencyList.Count > 0)
                    HasFrequencySetting = true;
                else
                    HasFrequencySetting = false;
                return _toneFrequencyList;
            }
            set
            {
                _toneFrequencyList = value;
                NotifyOfPropertyChange("ToneFrequencyList");
            }
        }

        private ObservableCollection<ToneFrequencySetting> _selectedToneFrequency;
        /// <summary>
        /// Holds a collection rather than a single item; the setter raises a notification only when
        /// a different collection instance is assigned.
        /// </summary>
        public ObservableCollection<ToneFrequencySetting> SelectedToneFrequency
        {
            get
            {
                return _selectedToneFrequency;
            }
            set
            {
                if (_selectedToneFrequency != value)
                {
                    _selectedToneFrequency = value;
                    NotifyOfPropertyChange("SelectedToneFrequency");
                }
            }
        }

        private bool _hasFrequencySetting = false;
        [DefaultValue(false)]
        public bool HasFrequencySetting
        {
            get { return _hasFrequencySetting; }
            set
            {
                _hasFrequencySetting = value;
                NotifyOfPropertyChange("HasFrequencySetting");
            }
        }


        /// <summary>
        /// Assigned only in the constructors; there is no setter.
        /// </summary>
        private EncodeTypeModel _currentEncodeTypeModel;
        [CompareProperty("Encode Type", 5)]
        [DefaultValue("T99 ENCODE")]
        public EncodeTypeModel CurrentEncodeTypeModel
        {
            get
            {
                return _currentEncodeTypeModel;
            }
        }
        /// <summary>
        /// Each frequency item is deactivated with true. The bulk unsubscribe of
        /// ToneFrequencySetting subscriptions runs only when at least one item existed, so an empty
        /// list goes straight to the base deactivation. Both constructors leave the list non-null.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            var anyToneFrequencyDeactivated = false;
            foreach (ToneFrequencySetting item in this.ToneFrequencyList)
            {
                item.ViewModelDeactivate(true);
                anyToneFrequencyDeactivated = true;
            }
            if (anyToneFrequencyDeactivated)
                _eventAggregator.BulkUnSubscribe("ToneFrequencySetting");
            base.ViewModelDeactivate();
        }


        /// <summary>
        /// Copies the model's tone frequency models into view models in the same order; on any
        /// failure the partly built object is disposed before the exception is rethrown.
        /// </summary>
        public EncodeType(EncodeTypeModel encodetypeModel):base(encodetypeModel)
        {
            try
            {
                _currentEncodeTypeModel = encodetypeModel;
                _toneFrequencyList = new ObservableCollection<ToneFrequencySetting>();
                if (_currentEncodeTypeModel.ToneFrequencyList.Count > 0)
                {
                    foreach (ToneFrequencySettingModel item in _currentEncodeTypeModel.ToneFrequencyList)
                    {
                        ToneFrequencySetting ftone = new ToneFrequencySetting(item);
                        ToneFrequencyList.Add(ftone);
                    }
                }
                _selectedToneFrequency = new ObservableCollection<ToneFrequencySetting>();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Needs a ToneSequenceOption to have registered itself in EncodeTypeNameHolder first; if
        /// the holder holds something else, no model is attached. When it is found, a new
        /// EncodeTypeModel is added to that sequence's EncodeTypeSource, detached from the
        /// personality model, and made the encode type of the tone encode option's selected
        /// sequence.
        /// </summary>
        public EncodeType()
        {
            try
            {
                ToneSequenceOption ToneEncodeSequences = PersonalityDistributor._currentPersViewModel.EncodeTypeNameHolder.@object as ToneSequenceOption;
                var currEncodeTypeModel = CurrentPersonalityModel.GetOption<ToneEncodeModel>(ViewModelEnum.SummaryTone_PersVM);
                if (ToneEncodeSequences != null)
                {
                    var encodetypeModel = CurrentPersonalityModel.AddCollections<EncodeTypeModel>(ToneEncodeSequences.CurrentToneSequencesModel, ToneEncodeSequences.CurrentToneSequencesModel.EncodeTypeSource) as EncodeTypeModel;
                    _currentEncodeTypeModel = encodetypeModel;
                    encodetypeModel.CurrentPersonalityModel = null;
                    this.CurrentElement = _currentEncodeTypeModel;
                    currEncodeTypeModel.SelectedToneSequence.ToneEncodeType = _currentEncodeTypeModel;
                }
                // Unlike the model constructor, the frequency list starts empty here and is not
                // filled from the new model.
                _toneFrequencyList = new ObservableCollection<ToneFrequencySetting>();
                _selectedToneFrequency = new ObservableCollection<ToneFrequencySetting>();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

    }

    
}
