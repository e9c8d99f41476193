namespace RPM2_Utilities
{
    /// <summary>
    /// IProgUpdate interface
    /// </summary>
    public interface IProgUpdate
    {
        /// <summary>
        /// Gets the message text.
        /// </summary>
        /// <value>The text description.</value>
        string MessageText { get;}
        
        /// <summary>
        /// Maximums the value.
        /// </summary>
        /// <value>The max value.</value>
        int MaxValue { get; set; }
        
        /// <summary>
        /// Gets the current value.
        /// </summary>
        /// <value>The value range.</value>
        int CurrentValue { get; set; }

        /// <summary>
        /// Gets the Wait Status Title
        /// </summary>
        string Title { get; }
    }
}
