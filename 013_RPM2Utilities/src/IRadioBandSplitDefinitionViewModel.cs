using System.Collections.ObjectModel;
using RPM2_Utilities;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface class for Radio Band Split Definition
    /// </summary>
    public interface IRadioBandSplitDefinitionViewModel
    {
        #region Properties
        /// <summary>
        /// Property that holds the radio name
        /// </summary>
        string RadioName { get; set; }

        /// <summary>
        /// Property that holds the radio ID
        /// </summary>
        int RadioID { get; set; }

        /// <summary>
        /// Property that indicates whether the radio type is enabled
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Property to hold enabled bandsplit for a particular radio,  
        /// based on the spectrum defined and frame type selected at the system level.
        /// </summary>
        ObservableCollection<string> EffectiveBandSplit { get; set; }

        /// <summary>
        /// Property that holds the frequencies for this radio type
        /// </summary>
        ObservableCollection<IRadioFrequency> RadioFrequencyListForModel { get; set; }

        /// <summary>
        /// Property that holds the enabled band split for a selected radio type
        /// </summary>
        IRadioFrequency SelectedRadioFrequencyForModel { get; set; }


        #endregion Properties

    }
}
