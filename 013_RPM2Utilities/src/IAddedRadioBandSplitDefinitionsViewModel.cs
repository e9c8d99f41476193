using RPM2_Utilities;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface class for Radio Band Split Definition
    /// </summary>
    public interface IAddedRadioBandSplitDefinitionsViewModel
    {
        #region Properties

        /// <summary>
        /// Property that holds selected band splits
        /// </summary>
        AddedRadioCollectionType CollectionMode { get; set; }

        /// <summary>
        /// Property to hold the band split definition
        /// </summary>
        IRadioFrequency EffectiveBandSplitForModel { get; set; }

        #endregion Properties
    }
    
}
