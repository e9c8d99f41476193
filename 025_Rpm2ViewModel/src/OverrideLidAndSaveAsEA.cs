namespace RPM2_ViewModel
{
    /// <summary>
    /// This class is used to pass IsClicked through the event aggregator
    /// </summary>
    [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class OverrideLidAndSaveAsEA
    {
        /// <summary>
        /// Set only in the constructor and exposed through a getter alone, so the flag cannot
        /// change after the message is published to subscribers.
        /// </summary>
        private bool _isclicked;

        /// <summary>
        /// This Method is used to set IsClicked value
        /// </summary>
        /// <param name="isClicked">whether the action was clicked</param>
        public OverrideLidAndSaveAsEA(bool isClicked)
        {
            _isclicked = isClicked;
        }
        /// <summary>
        /// This property is used to get the IsClicked value.
        /// </summary>
        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public bool IsClicked
        {
            // Marked never to serialize, like the class, so this flag is not written out by
            // YamlSerializer with saved data.
            get { return _isclicked; }
        }
    }//End class OverrideLidAndSaveAsEA {}
}//End namespace RPM2_ViewModel {}
