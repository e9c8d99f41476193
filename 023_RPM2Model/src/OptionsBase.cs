using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;


namespace RPM2_Model
{
    /// <summary>
    /// Base for the top-level option models; the element name doubles as the parent name for its
    /// children.
    /// </summary>
    public class OptionsBase : DataElementModel
    {
        /// <summary>
        /// Name of the option - used for displaying in application. Can differ from {property}ElementName
        /// </summary>
        [CompareNodeItemData("OPTIONS", "OptionName")]
        public string OptionName { get; set; }
        /// <summary>
        /// Display name shown in the application, which may differ from OptionName.
        /// </summary>
        public string OptionNameForDisplay { get; set; }
        public string Key { get; set; }
        public RadioTypes RadioType { get; set; }
        public ViewModelEnum OptionType { get; set; }


        /// <summary>
        /// Public method to get parent name
        /// </summary>
        /// <returns></returns>
        public override string GetParentName()
        {
            return ElementName;
        }

        /// <summary>
        /// Virtual method to duplicate the properties selected from Personality // Empty if not impleneted
        /// </summary>
        /// <param name="source"></param>
        /// <param name="isImport"></param>
        public virtual void DuplicateChildElement(OptionsBase source, bool isImport) { }
    }
}
