/*
 * Pairs a display name and a checked flag with a PropertyIdentifier; only the checked flag can
 * change after construction.
 */
namespace TorteMex.FillLoaderEngine
{
    public class ProgrammingOption
    {
        /// <summary>
        /// These defaults are overwritten by the only constructor, so they never show.
        /// </summary>
        private PropertyIdentifier m_propID = PropertyIdentifier.None;
        private string m_displayName = "";
        private bool m_isChecked = false;

        public ProgrammingOption(string name, bool isChecked, PropertyIdentifier id)
        {
            m_displayName = name;
            m_isChecked = isChecked;
            m_propID = id;
        }

        public string DisplayName
        {
            get { return m_displayName; }
        }

        public bool IsChecked
        {
            get { return m_isChecked; }
            set { m_isChecked = value; }
        }

        public PropertyIdentifier PropertyIdentifier
        {
            get { return m_propID; }
        }
    }
}
