namespace RPM2_Utilities
{
    /// <summary>
    /// Interface class for Radio Frequency
    /// </summary>
    public interface IRadioFrequency
    {
        #region Properties
        /// <summary>
        /// Property that holds the low range of Transmit frequency
        /// </summary>
        ulong TxLow { get; set; }
               
        /// <summary>
        /// Property that holds the high range of Transmit frequency
        /// </summary>
        ulong TxHigh { get; set; }
              
        /// <summary>
        /// Property that holds the low range of Receive frequency
        /// </summary>
        ulong RxLow { get; set; }
             
        /// <summary>
        /// Property that holds the high range of Receive frequency
        /// </summary>
        ulong RxHigh { get; set; }
        
        /// <summary>
        /// Property that holds the low range of Transmit frequency
        /// in double
        /// </summary>
        double TxLowDbl { get; }
               
        /// <summary>
        /// Property that holds the high range of Transmit frequency
        /// in double
        /// </summary>
        double TxHighDbl { get; }
              
        /// <summary>
        /// Property that holds the low range of Receive frequency
        /// in double
        /// </summary>
        double RxLowDbl { get; }
             
        /// <summary>
        /// Property that holds the high range of Receive frequency
        /// in double
        /// </summary>
        double RxHighDbl { get; }

        /// <summary>
        /// Marks whether this band split range is enabled for the radio model that owns it.
        /// </summary>
        bool IsEnabled { get; set; }
        #endregion Properties

    }
}
