namespace AACAdmin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringsResource {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal StringsResource() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AACAdmin.StringsResource", typeof(StringsResource).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static string res_ApplicationSettingsReset { get { return ResourceManager.GetString("res_ApplicationSettingsReset", resourceCulture); } }
        internal static string res_ApplicationSettingsResetAndClose { get { return ResourceManager.GetString("res_ApplicationSettingsResetAndClose", resourceCulture); } }
        internal static string res_CopySecurityKeysCreatePasswordsWindowTitle { get { return ResourceManager.GetString("res_CopySecurityKeysCreatePasswordsWindowTitle", resourceCulture); } }
        internal static string res_ExpirationDateFromThePast { get { return ResourceManager.GetString("res_ExpirationDateFromThePast", resourceCulture); } }
        internal static string res_LicenseActivateSelect { get { return ResourceManager.GetString("res_LicenseActivateSelect", resourceCulture); } }
        internal static string res_LicenseReport { get { return ResourceManager.GetString("res_LicenseReport", resourceCulture); } }
        internal static string res_LicenseReportLicensesUnavailable { get { return ResourceManager.GetString("res_LicenseReportLicensesUnavailable", resourceCulture); } }
        internal static string res_LicenseUpdateSelect { get { return ResourceManager.GetString("res_LicenseUpdateSelect", resourceCulture); } }
        internal static string res_NoValidDestinationDistributionDonglesWereFound { get { return ResourceManager.GetString("res_NoValidDestinationDistributionDonglesWereFound", resourceCulture); } }
        internal static string res_NoValidDestinationDonglesWereFound { get { return ResourceManager.GetString("res_NoValidDestinationDonglesWereFound", resourceCulture); } }
        internal static string res_PasswordRules { get { return ResourceManager.GetString("res_PasswordRules", resourceCulture); } }
        internal static string res_PasswordsMustBeCreatedBeforeImporting { get { return ResourceManager.GetString("res_PasswordsMustBeCreatedBeforeImporting", resourceCulture); } }
        internal static string res_PleaseWaitForTheDongleCopyOperationToFinish { get { return ResourceManager.GetString("res_PleaseWaitForTheDongleCopyOperationToFinish", resourceCulture); } }
        internal static string res_PromptUserAboutAccessPolicyChangesOnExit { get { return ResourceManager.GetString("res_PromptUserAboutAccessPolicyChangesOnExit", resourceCulture); } }
        internal static string res_PromptUserAboutDongleChangesOnExit { get { return ResourceManager.GetString("res_PromptUserAboutDongleChangesOnExit", resourceCulture); } }
        internal static string res_PromptUserAboutErrorsOnExit { get { return ResourceManager.GetString("res_PromptUserAboutErrorsOnExit", resourceCulture); } }
    }
}
