namespace RPM2_Utilities
{
    /// <summary>
    /// Interface for Data Element
    /// </summary>
    public interface IDataElementModel
    {
        /// <summary>
        /// Property for Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Property for Element name
        /// </summary>
        string ElementName { get; set; }

        /// <summary>
        /// Property for Has Error
        /// </summary>
        bool HasError { get; }

        /// <summary>
        /// Property for IsDuplicating
        /// </summary>
        bool IsDuplicating { get; set; }

        /// <summary>
        /// Property for Ordering
        /// </summary>
        string Order { get; set; }
    }
}
