// Stands in for the absent native personality translator: the libraries RadioOpertations loaded into
// _hULib/_hXlib (radio mission-plan XML and .ee/.fl images <-> native personality) and the archive read of
// legacy .prs files into a native personality. Its code is not in the project, so every call reports that
// it cannot convert and hands back no personality; the callers then take their own error path.

/// <summary>The native personality translator; radio types are passed as their Radios value.</summary>
public static unsafe class PersonalityTranslator
{
    /// <summary>Why nothing was converted.</summary>
    public const string CannotConvert = "The personality translator is not available: the personality cannot be converted.";

    /// <summary>A radio's mission-plan XML into a native personality.</summary>
    public static CPersonality* FromMissionPlan(string xml, int radio, out string error)
    {
        error = CannotConvert;
        return null;
    }

    /// <summary>A radio image, the .ee and .fl files at basePath (no extension), into a native personality;
    /// radio and esn (when given) pick the personality of that radio.</summary>
    public static CPersonality* FromEEFL(string basePath, int radio, string esn, out string error)
    {
        error = CannotConvert;
        return null;
    }

    /// <summary>A legacy .prs file (archived native personality) into a native personality and its radio type.</summary>
    public static CPersonality* FromArchive(string prsPath, out int radio, out string error)
    {
        radio = 0;
        error = CannotConvert;
        return null;
    }

    /// <summary>A personality (through its native form), with a radio's overrides if any, into the
    /// mission-plan XML file at planPath.</summary>
    public static bool ToMissionPlan(object personality, object overrides, int radio, string planPath, string fingerPrintId, out string error)
    {
        error = CannotConvert;
        return false;
    }

    /// <summary>A personality (through its native form), with a radio's overrides if any, into the .ee and
    /// .fl files at basePath (no extension).</summary>
    public static bool ToEEFL(object personality, object overrides, string basePath, string licenseName, string licenseType, out string error)
    {
        error = CannotConvert;
        return false;
    }
}
