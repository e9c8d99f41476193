namespace RPM2_Utilities
{
    /// <summary>
    /// interface class for Individualcall
    /// </summary>
    public interface IIndividualCall
    {
        #region Properties

        /// <summary>
        /// Gets or sets the individual id.
        /// </summary>
        /// <value>The individual id.</value>
        int UnitId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IndividualCall"/> is p25 encrypted.
        /// </summary>
        /// <value><c>true</c> if p25 encrypted; otherwise, <c>false</c>.</value>
        bool P25Encrypted { get; set; }
      
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IndividualCall"/> is digital.
        /// </summary>
        /// <value><c>true</c> if digital; otherwise, <c>false</c>.</value>
        bool Digital { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IndividualCall"/> is allcall.
        /// </summary>
        /// <value><c>true</c> if allcall; otherwise, <c>false</c>.</value>
        bool Allcall { get; set; }
      
        /// <summary>
        /// Gets a value indicating whether this instance is digital enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is digital enabled; otherwise, <c>false</c>.</value>
        bool IsDigitalEnabled { get; }
        
        /// <summary>
        /// Gets a value indicating whether this instance is encrypted enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is encrypted enabled; otherwise, <c>false</c>.</value>
        bool IsEncryptedEnabled { get; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is duplicate.
        /// </summary>
        /// <value><c>true</c> if this instance is duplicate; otherwise, <c>false</c>.</value>
        bool IsDuplicate { get; set; }
        #endregion Properties

        /// <summary>
        /// Raises or clears the unit ID error for the radio models given by the flags; a value of
        /// ALL_Radio, which is zero, selects all models.
        /// </summary>
        void RaiseErrorForUnitID(bool raise, ErrorHandlingForRadios radio);

    }
}
