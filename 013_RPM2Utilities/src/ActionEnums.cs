namespace RPM2_Utilities
{
    /// <summary>
    /// None means no action has run yet or no result was recorded. It is distinct from Failure.
    /// </summary>
    public enum ActionResult
    {
        Success,
        Failure,
        None
    };

    /// <summary>
    /// Members take implicit sequential values starting at 0, so None is not 0. Inserting or
    /// reordering members shifts every later value, including None. That breaks any stored or
    /// persisted numbers.
    /// </summary>
    public enum ActionType
    {
        GetInfo,
        SendFiles,
        RemoveFiles,
        ActivateFile,
        RevertToDefaultFill,
        ExtractFiles,
        SendFirmware,
        SendHPKFirmware,
        SendEncryptionFirmware,
        SendLotusFirmware,
        SendXGFirmware,
        SendESSFirmware,
        SendCMPFirmware,
        SendCH100Firmware,
        WriteFriendlyName,
        CleanCH,
        SendFeatureData,
        GetPersonalityList,
        ExtractFeatureData,
        InstallSplashScreen,
        GetUserProfile,
        None,
        SendUPFiles,
        ExtractUPFiles,
        ActivateUPFile,
        RemoveUPFiles,
        DeactivateUPFile,
        ExtractConfigFile,
        GetCOMPort,
        FormatFlashDrive,
        GetConfigFile,
        GetVAInfo,
        SendVAFiles,
        RemoveVAFiles,
        ExtractVAFiles,
        DiscoverVAFiles,
        ExtractVAConfigFile,
        SendCCMFirmware,
        ExtractEventLog,
        RemoveEventLog
    };
}
