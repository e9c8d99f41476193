namespace RPM2_Utilities
{
    /// <summary>
    /// Interface to Add and Complete imported data
    /// </summary>
    public interface ImportExport
    {
        /// <summary>
        ///  Create a new data element for import
        /// </summary>
        /// <returns>Data element</returns>
        object AddData();

        /// <summary>
        /// Complete import process on element
        /// </summary>
        /// <param name="data"></param>
        void CompleteImport(object data);
    }
}
