namespace RPM2_View
{
    /// <summary>
    /// Names of the screens an import is started from (the import view model's origin). Imports
    /// from these screens also accept Excel files.
    /// </summary>
    public static class Constants
    {
        public const string ViewMainImport = "ViewMainImport";
        public const string ViewMainImportScan = "ViewMainImportScan";
        public const string ViewGlobalImportExport = "ViewGlobalImportExport";
    }
}
