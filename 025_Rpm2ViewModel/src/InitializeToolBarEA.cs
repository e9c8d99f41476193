namespace RPM2_ViewModel
{
    /// <summary>
    /// This class is used to pass event aggregator
    /// </summary>
    [System.Yaml.Serialization.YamlSerialize(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class InitializeToolBarEA
    {
        /// <summary>
        /// Public and writable, so any subscriber can change the screen value on the shared message
        /// instance after it is published.
        /// </summary>
        public RPM2_Utilities.ViewModelEnum screen;
        /// <summary>
        /// This is the parameterized constructor of the class
        /// </summary>
        /// <param name="activeScreen">active screen</param>
        public InitializeToolBarEA(RPM2_Utilities.ViewModelEnum activeScreen)
        {
            screen = activeScreen;
        }
    }//end class InitializeToolBarEA
}//end namespace RPM2_ViewModel
