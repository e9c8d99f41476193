/*
 * Holds the radio band split definitions that have been added, together with the effective band
 * split, collection mode, deleted radio name and selected radio, and is exported through MEF.
 * Assigning the collection is the one active step: if it holds exactly one entry of an XL type and
 * an effective band split is already set, both high limits of that band split are raised. After
 * that, a non-empty collection causes the whole view model to be published on the event
 * aggregator. Set the effective band split before the collection, or the adjustment is skipped.
 */
using RPM2_ModelHelper;
namespace RPM2_ViewModel
{
    using RPM2_Utilities;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Yaml.Serialization;

    /// <summary>
    /// MEF exports this under its concrete type, so importers must request this class rather than
    /// the interface.
    /// </summary>
    [Export(typeof(AddedRadioBandSplitDefinitionsViewModel))]
    public class AddedRadioBandSplitDefinitionsViewModel : IAddedRadioBandSplitDefinitionsViewModel
    {
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _addedRadioBandSplitCollection;
        /// <summary>
        /// Stays null when the parameterless constructor is used, and then the collection setter
        /// does not publish until the eventAggregator property is assigned.
        /// </summary>
        private IRPMEventAggregator _eventAggregator;
        private AddedRadioCollectionType _collectionMode;
        private string _deletedRadio;
        private RadioFrequency _effectiveBandsplit;
        private RadioBandSplitDefinitionViewModel _selectedRadioInfo;

        public AddedRadioBandSplitDefinitionsViewModel(IRPMEventAggregator eventAggregator)
        {
            _addedRadioBandSplitCollection = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            _eventAggregator = eventAggregator;
        }

        public AddedRadioBandSplitDefinitionsViewModel()
        {
            _addedRadioBandSplitCollection = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
        }

        public ObservableCollection<RadioBandSplitDefinitionViewModel> AddedRadioBandSplitCollection
        {
            get { return _addedRadioBandSplitCollection; }
            set
            {
                try
                {
                    // The field is assigned before the checks, so the new value is kept even if a
                    // later step throws.
                    _addedRadioBandSplitCollection = value;
                    // Example: one entry whose RadioID IsXLType accepts, with a band split
                    // present, sets RxHigh and TxHigh to 941000000. Zero or two entries leave the
                    // band split alone.
                    if (value != null && EffectiveBandSplitForModel != null && value.Count == 1 && CommonFunctionalities.IsXLType(value[0].RadioID))
                    {
                        EffectiveBandSplitForModel.RxHigh = 941000000;
                        EffectiveBandSplitForModel.TxHigh = 941000000;
                    }

                    // Assigning null or an empty collection stores it without publishing anything.
                    if (_addedRadioBandSplitCollection != null && _addedRadioBandSplitCollection.Count > 0)
                    {
                        if (_eventAggregator != null)
                            _eventAggregator.Publish(this);
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions from the XL check or from subscribers are logged and swallowed,
                    // so the caller never sees them.
                    Logger.Log(RPMLogType.Error, GetType().ToString(), exc.Message + ". Stack Trace:" + exc.StackTrace);
                }
            }
        }

        /// <summary>
        /// Interface implementation for YAML serialization/deserialization utility since its an interface it demands
        /// an explicit .NET type as a type safe measure while serialization assembly
        /// which is achived using interface factory mechanisms in IViewModelCommon
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual IRadioFrequency EffectiveBandSplitForModel
        {
            get { return _effectiveBandsplit; }
            // This uses an as-cast, so an IRadioFrequency that is not a RadioFrequency stores null
            // and clears the value for both band split properties.
            set { _effectiveBandsplit = value as RadioFrequency; }
        }

        public RadioFrequency EffectiveBandSplit
        {
            get { return _effectiveBandsplit; }
            set { _effectiveBandsplit = value; }
        }

        public virtual AddedRadioCollectionType CollectionMode
        {
            get { return _collectionMode; }
            set { _collectionMode = value; }
        }

        public string DeletedRadio
        {
            get { return _deletedRadio; }
            set { _deletedRadio = value; }
        }

        public RadioBandSplitDefinitionViewModel SelectedRadioInfo
        {
            get { return _selectedRadioInfo; }
            set { _selectedRadioInfo = value; }
        }

        /// <summary>
        /// Interface implementation for YAML serialization/deserialization utility since its an interface it demands
        /// an explicit .NET type as a type safe measure while serialization assembly
        /// which is achived using interface factory mechanisms in IViewModelCommon
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public IRPMEventAggregator eventAggregator
        {
            get { return _eventAggregator; }
            set { _eventAggregator = value; }
        }
    }
}
