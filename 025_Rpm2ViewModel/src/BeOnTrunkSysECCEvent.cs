namespace RPM2_ViewModel
{
    /// <summary>
    /// This will be used with event aggregator ; This is used to send event notification when the Allow Enhanced CC checkbox in be on trunk control is selected/deselected 
    /// By using this class in message aggregator "Message"s can be sent accross the classes that are not having reference of each other.
    /// </summary>
    [System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class BeOnTrunkSysECCEvent
    {
        private bool _enhancedCC;

        #region Constructor

        public BeOnTrunkSysECCEvent(bool enhancedCC)
        {
            _enhancedCC = enhancedCC;
        }
        #endregion Constructor

        #region Getter Methods
        public bool EnhancedCC
        {
            get
            {
                return _enhancedCC;
            }
        }
        #endregion Getter Methods
    }
}
