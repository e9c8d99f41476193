using System.Linq;

namespace Jalvelin.PersonalityComparer.ModelComparer
{
    /// <summary>
    /// Interface to handle model read opertaion and dongle validation
    /// </summary>
    public interface IModelDataReader
    {
        /// <summary>
        /// Provide model data from file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        object GetModelData(string filePath);

        /// <summary>
        /// Check dongle avialabliity
        /// </summary>
        /// <returns></returns>
        bool IsLicenseAvailable();

        /// <summary>
        /// Perform dongle validation
        /// </summary>
        void AuthenticateDongle();

        /// <summary>
        /// Initilaize the personality model object path which would be compared 
        /// </summary>
        /// <param name="model"></param>
        void InitializeModel(object model);

        /// <summary>
        /// Show message box
        /// </summary>
        /// <param name="msg"></param>
        void ShowMessageBox(string msg);
    }
}
