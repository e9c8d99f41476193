using System.Collections.Generic;

namespace RPM2_Utilities
{
    /// <summary>
    /// Utility Interface for Personality Model
    /// </summary>
    public interface IPersonalityModel
    {
        #region Properties
        /// <summary>
        /// Property to hold Personality Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Property that holds the personality event aggregator
        /// </summary>
        IRPMEventAggregator PersonalityEventAggregator { get; set; }

        /// <summary>
        /// Property that holds the personality synopsis model
        /// </summary>
        IPersonalitySynopsis PersonalitySynopsisModel { get; set; }

        /// <summary>
        /// To Hold list of errors
        /// </summary>
        Dictionary<IDataElementModel, List<ErrorPanelFields>> ListOfError { get; set; }


        #endregion
    }
}
