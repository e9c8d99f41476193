namespace RPM2_Utilities
{
    
    /// <summary>
    /// Enumerated list of intelligent lighting.
    /// </summary>
    public enum IntelligentLighting
    {
        /// <summary>
        /// Enumerated value for white.
        /// </summary>
        White = 0,
        /// <summary>
        /// Enumerated value for green.
        /// </summary>
        Green,
        /// <summary>
        /// Enumerated value for blue.
        /// </summary>
        Blue,
        /// <summary>
        /// Enumerated value for cyan.
        /// </summary>
        Cyan, 
        /// <summary>
        /// Enumerated value for magenta.
        /// </summary>
        Magenta,
        /// <summary>
        /// Enumerated value for yellow.
        /// </summary>
        Yellow,
        /// <summary>
        /// Enumerated value for orange.
        /// </summary>
        Orange,
        /// <summary>
        /// Enumerated value for red.
        /// </summary>
        Red,
        /// <summary>
        /// Enumerated value for default.
        /// </summary>
        Default
    }
}
