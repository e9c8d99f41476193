namespace RPM2_ViewModel
{
    /// <summary>
    /// This will be used with event aggregator ; By using this class in message aggregator "Message"s can be sent accross the classes that are not having reference of each other.
    /// </summary>
    public class P25SystemAndWanChangedEventAggregator
    {
        private P25NetworkViewModel p25Network;

        /// <summary>
        /// Initializes a new instance of the <see cref="P25SystemAndWanChangedEventAggregator"/> class.
        /// </summary>
        /// <param name="p25Network">The p25 network.</param>
        public P25SystemAndWanChangedEventAggregator(P25NetworkViewModel p25Network)
        {
            this.p25Network = p25Network;
        }

        #region YAML properties
        /// <summary>
        /// Gets or sets the p25 network.
        /// </summary>
        /// <value>
        /// The p25 network.
        /// </value>

        [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public P25NetworkViewModel P25Network
        {
            get
            {
                return p25Network;
            }
            set
            {
                p25Network = value;
            }
        }
        #endregion
    }
}
