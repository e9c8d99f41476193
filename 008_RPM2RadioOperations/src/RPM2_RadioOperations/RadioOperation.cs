/*
 * Stages of a radio operation, from None through Started to Completed. The extra names alias
 * existing stages, so they compare equal to them.
 */
namespace RPM2_RadioOperations
{
    public enum RadioOperation
    {
        None,
        Started,
        PersonalityRead,
        PersonalityWrite,
        PersonalityRemoved,
        PersonalityActivated,
        LoadCode,
        WriteFriendlyName,
        ExtractFeatureData,
        SendFeatureData,
        InstallSplashScreen,
        Completed,
        // Other names of the members above, and members of their own.
        ReadOperation = Started,
        ReadOperationPrepared = Started,
        LiveOperation = Completed,
        ReadOpearationCompleted = Completed,
        ActivateRadioDONE = PersonalityActivated,
        COMRead = PersonalityRead,
        /// <summary>
        /// Completed is 11, so 12 and 13 follow it as new values.
        /// </summary>
        Discover = 12,
        AutoDetect = 13,
    }
}
