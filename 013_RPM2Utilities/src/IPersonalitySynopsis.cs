using System.Collections.ObjectModel;
using RPM2_Utilities;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface class for personality synopsis
    /// </summary>
    public interface IPersonalitySynopsis
    {

        #region Properties

        /// <summary>
        /// Property to hold radios band split for model.
        /// </summary>
        ObservableCollection<IRadioBandSplitDefinitionViewModel> SelectedRadiosBandSplitsForModel { get; set; }

        /// <summary>
        /// Property to hold active radio band split
        /// </summary>
        IRadioBandSplitDefinitionViewModel ActiveRadioTypeBandSplit { get; set; }

        /// <summary>
        /// Property to hold active radio band split
        /// </summary>
        IAddedRadioBandSplitDefinitionsViewModel AddedRadioBandSplitDefinitionForModel { get; set; }



        /// <summary>
        /// Property to hold active radio type
        /// </summary>
        object SelectedRadioType { get; set; }

        #endregion Properties

    }
}
