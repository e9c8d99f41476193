namespace AACAdmin.ViewModels {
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
                    resourceMan = new global::System.Resources.ResourceManager("AACAdmin.ViewModels.StringsResource", typeof(StringsResource).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static string res_AccessPolicyCannotBeDeleted { get { return ResourceManager.GetString("res_AccessPolicyCannotBeDeleted", resourceCulture); } }
        internal static string res_AccessPolicyDeleteInUse { get { return ResourceManager.GetString("res_AccessPolicyDeleteInUse", resourceCulture); } }
        internal static string res_AccessPolicyDeleteQuery { get { return ResourceManager.GetString("res_AccessPolicyDeleteQuery", resourceCulture); } }
        internal static string res_AccessPolicyHasErrors { get { return ResourceManager.GetString("res_AccessPolicyHasErrors", resourceCulture); } }
        internal static string res_AccessPolicyNameLengthIncorrect { get { return ResourceManager.GetString("res_AccessPolicyNameLengthIncorrect", resourceCulture); } }
        internal static string res_AccessPolicyNameNotUnique { get { return ResourceManager.GetString("res_AccessPolicyNameNotUnique", resourceCulture); } }
        internal static string res_AdminPasswordSuccessfullyChanged { get { return ResourceManager.GetString("res_AdminPasswordSuccessfullyChanged", resourceCulture); } }
        internal static string res_ApplicationName { get { return ResourceManager.GetString("res_ApplicationName", resourceCulture); } }
        internal static string res_Authenticated { get { return ResourceManager.GetString("res_Authenticated", resourceCulture); } }
        internal static string res_AuthenticatedByMaster { get { return ResourceManager.GetString("res_AuthenticatedByMaster", resourceCulture); } }
        internal static string res_BackGroundWorkerUnhandledException { get { return ResourceManager.GetString("res_BackGroundWorkerUnhandledException", resourceCulture); } }
        internal static string res_CannotAddSecurityKeysToDistDongle { get { return ResourceManager.GetString("res_CannotAddSecurityKeysToDistDongle", resourceCulture); } }
        internal static string res_CannotRemoveSecurityKeyFromDistDongle { get { return ResourceManager.GetString("res_CannotRemoveSecurityKeyFromDistDongle", resourceCulture); } }
        internal static string res_ChangeSecurityKeysPassword { get { return ResourceManager.GetString("res_ChangeSecurityKeysPassword", resourceCulture); } }
        internal static string res_CharsRemaining { get { return ResourceManager.GetString("res_CharsRemaining", resourceCulture); } }
        internal static string res_ClickToAddSecurityKey { get { return ResourceManager.GetString("res_ClickToAddSecurityKey", resourceCulture); } }
        internal static string res_ClickToRemoveSecurityKey { get { return ResourceManager.GetString("res_ClickToRemoveSecurityKey", resourceCulture); } }
        internal static string res_CreateAndEdit { get { return ResourceManager.GetString("res_CreateAndEdit", resourceCulture); } }
        internal static string res_CreateSecurityKeysPasswordsWindow { get { return ResourceManager.GetString("res_CreateSecurityKeysPasswordsWindow", resourceCulture); } }
        internal static string res_CustomAccessPoliciesPerDongle { get { return ResourceManager.GetString("res_CustomAccessPoliciesPerDongle", resourceCulture); } }
        internal static string res_Disabled { get { return ResourceManager.GetString("res_Disabled", resourceCulture); } }
        internal static string res_Distribution { get { return ResourceManager.GetString("res_Distribution", resourceCulture); } }
        internal static string res_DistributionDongle { get { return ResourceManager.GetString("res_DistributionDongle", resourceCulture); } }
        internal static string res_DongleContentsErased { get { return ResourceManager.GetString("res_DongleContentsErased", resourceCulture); } }
        internal static string res_DongleContentsNotErased { get { return ResourceManager.GetString("res_DongleContentsNotErased", resourceCulture); } }
        internal static string res_Edit { get { return ResourceManager.GetString("res_Edit", resourceCulture); } }
        internal static string res_Enabled { get { return ResourceManager.GetString("res_Enabled", resourceCulture); } }
        internal static string res_EnterPasswordAPassword { get { return ResourceManager.GetString("res_EnterPasswordAPassword", resourceCulture); } }
        internal static string res_EnterPasswordSecurityDevice { get { return ResourceManager.GetString("res_EnterPasswordSecurityDevice", resourceCulture); } }
        internal static string res_EnterPasswordSecurityKeys { get { return ResourceManager.GetString("res_EnterPasswordSecurityKeys", resourceCulture); } }
        internal static string res_EnterPasswordThePassword { get { return ResourceManager.GetString("res_EnterPasswordThePassword", resourceCulture); } }
        internal static string res_EraseDongleWarning { get { return ResourceManager.GetString("res_EraseDongleWarning", resourceCulture); } }
        internal static string res_EraseSecurityKeysOperationCannotBeUndone { get { return ResourceManager.GetString("res_EraseSecurityKeysOperationCannotBeUndone", resourceCulture); } }
        internal static string res_ExceededPasswordAttempt { get { return ResourceManager.GetString("res_ExceededPasswordAttempt", resourceCulture); } }
        internal static string res_ExceededSecKeysAdminPasswordAttempt { get { return ResourceManager.GetString("res_ExceededSecKeysAdminPasswordAttempt", resourceCulture); } }
        internal static string res_Expired { get { return ResourceManager.GetString("res_Expired", resourceCulture); } }
        internal static string res_ExportLicenseFileDialogTitle { get { return ResourceManager.GetString("res_ExportLicenseFileDialogTitle", resourceCulture); } }
        internal static string res_ImportLicenseFileDialogTitle { get { return ResourceManager.GetString("res_ImportLicenseFileDialogTitle", resourceCulture); } }
        internal static string res_ImportedLicenseNotValid { get { return ResourceManager.GetString("res_ImportedLicenseNotValid", resourceCulture); } }
        internal static string res_InstallLicense { get { return ResourceManager.GetString("res_InstallLicense", resourceCulture); } }
        internal static string res_InstallUpdateDialogLicenseActivating { get { return ResourceManager.GetString("res_InstallUpdateDialogLicenseActivating", resourceCulture); } }
        internal static string res_InstallUpdateDialogLicenseInstalling { get { return ResourceManager.GetString("res_InstallUpdateDialogLicenseInstalling", resourceCulture); } }
        internal static string res_InstallUpdateDialogLicenseUpdating { get { return ResourceManager.GetString("res_InstallUpdateDialogLicenseUpdating", resourceCulture); } }
        internal static string res_InstallUpdateDialogLicenseUpdatingForAnother { get { return ResourceManager.GetString("res_InstallUpdateDialogLicenseUpdatingForAnother", resourceCulture); } }
        internal static string res_InstallUpdateLicenseInstruction { get { return ResourceManager.GetString("res_InstallUpdateLicenseInstruction", resourceCulture); } }
        internal static string res_InvalidInstallationCode { get { return ResourceManager.GetString("res_InvalidInstallationCode", resourceCulture); } }
        internal static string res_InvalidPassword { get { return ResourceManager.GetString("res_InvalidPassword", resourceCulture); } }
        internal static string res_InvalidSecurityKeyValues { get { return ResourceManager.GetString("res_InvalidSecurityKeyValues", resourceCulture); } }
        internal static string res_InvalidTalkGroupId { get { return ResourceManager.GetString("res_InvalidTalkGroupId", resourceCulture); } }
        internal static string res_InvalidUnitId { get { return ResourceManager.GetString("res_InvalidUnitId", resourceCulture); } }
        internal static string res_KeyWithNameAlreadyPresent { get { return ResourceManager.GetString("res_KeyWithNameAlreadyPresent", resourceCulture); } }
        internal static string res_KeysExceedingInNumberHaveNotBeenAdded { get { return ResourceManager.GetString("res_KeysExceedingInNumberHaveNotBeenAdded", resourceCulture); } }
        internal static string res_LicenseFiles { get { return ResourceManager.GetString("res_LicenseFiles", resourceCulture); } }
        internal static string res_LicenseImportSuccessful { get { return ResourceManager.GetString("res_LicenseImportSuccessful", resourceCulture); } }
        internal static string res_LimitMustBeANumberFromXToY { get { return ResourceManager.GetString("res_LimitMustBeANumberFromXToY", resourceCulture); } }
        internal static string res_LockedOut { get { return ResourceManager.GetString("res_LockedOut", resourceCulture); } }
        internal static string res_Master { get { return ResourceManager.GetString("res_Master", resourceCulture); } }
        internal static string res_MasterDongle { get { return ResourceManager.GetString("res_MasterDongle", resourceCulture); } }
        internal static string res_MaxNbrOfSecurityKeysAlreadyAdded { get { return ResourceManager.GetString("res_MaxNbrOfSecurityKeysAlreadyAdded", resourceCulture); } }
        internal static string res_NoValidSecurityDeviceFound { get { return ResourceManager.GetString("res_NoValidSecurityDeviceFound", resourceCulture); } }
        internal static string res_None { get { return ResourceManager.GetString("res_None", resourceCulture); } }
        internal static string res_NotApplicable { get { return ResourceManager.GetString("res_NotApplicable", resourceCulture); } }
        internal static string res_NotAuthenticated { get { return ResourceManager.GetString("res_NotAuthenticated", resourceCulture); } }
        internal static string res_PC { get { return ResourceManager.GetString("res_PC", resourceCulture); } }
        internal static string res_PasswordIsIncorrect { get { return ResourceManager.GetString("res_PasswordIsIncorrect", resourceCulture); } }
        internal static string res_PasswordRules { get { return ResourceManager.GetString("res_PasswordRules", resourceCulture); } }
        internal static string res_PasswordWindowTitle { get { return ResourceManager.GetString("res_PasswordWindowTitle", resourceCulture); } }
        internal static string res_PasswordWindowTitle2 { get { return ResourceManager.GetString("res_PasswordWindowTitle2", resourceCulture); } }
        internal static string res_PasswordsDoNotMatch { get { return ResourceManager.GetString("res_PasswordsDoNotMatch", resourceCulture); } }
        internal static string res_PleaseEnterADongleName { get { return ResourceManager.GetString("res_PleaseEnterADongleName", resourceCulture); } }
        internal static string res_PleaseEnterSecurityKeyNameAndValues { get { return ResourceManager.GetString("res_PleaseEnterSecurityKeyNameAndValues", resourceCulture); } }
        internal static string res_PleaseSelectASecurityKey { get { return ResourceManager.GetString("res_PleaseSelectASecurityKey", resourceCulture); } }
        internal static string res_PromptUserToMergeRanges { get { return ResourceManager.GetString("res_PromptUserToMergeRanges", resourceCulture); } }
        internal static string res_ReadOnly { get { return ResourceManager.GetString("res_ReadOnly", resourceCulture); } }
        internal static string res_SaveAccessPoliciesChangesBeforeWriteDongle { get { return ResourceManager.GetString("res_SaveAccessPoliciesChangesBeforeWriteDongle", resourceCulture); } }
        internal static string res_SaveAccessPoliciesChangesBeforeWriteDongles { get { return ResourceManager.GetString("res_SaveAccessPoliciesChangesBeforeWriteDongles", resourceCulture); } }
        internal static string res_SaveChangesBeforeUpdateLicense { get { return ResourceManager.GetString("res_SaveChangesBeforeUpdateLicense", resourceCulture); } }
        internal static string res_SecKeysAdminPasswordIsIncorrect { get { return ResourceManager.GetString("res_SecKeysAdminPasswordIsIncorrect", resourceCulture); } }
        internal static string res_SecKeysCurrentAdminPasswordIsIncorrect { get { return ResourceManager.GetString("res_SecKeysCurrentAdminPasswordIsIncorrect", resourceCulture); } }
        internal static string res_SecKeysUserPasswordIsIncorrect { get { return ResourceManager.GetString("res_SecKeysUserPasswordIsIncorrect", resourceCulture); } }
        internal static string res_SecurityKeysErased { get { return ResourceManager.GetString("res_SecurityKeysErased", resourceCulture); } }
        internal static string res_SecurityKeysNotErased { get { return ResourceManager.GetString("res_SecurityKeysNotErased", resourceCulture); } }
        internal static string res_SelectionResultsInDifferentPoliciesWithSameNamePrompt { get { return ResourceManager.GetString("res_SelectionResultsInDifferentPoliciesWithSameNamePrompt", resourceCulture); } }
        internal static string res_SomeOfTheKeysAreAlreadyPresentDoYouWishToOverwrite { get { return ResourceManager.GetString("res_SomeOfTheKeysAreAlreadyPresentDoYouWishToOverwrite", resourceCulture); } }
        internal static string res_ThePasswordIsIncorrectOrAuthFailed { get { return ResourceManager.GetString("res_ThePasswordIsIncorrectOrAuthFailed", resourceCulture); } }
        internal static string res_ThePasswordsDoNotMatch { get { return ResourceManager.GetString("res_ThePasswordsDoNotMatch", resourceCulture); } }
        internal static string res_UnableToAuthenticateDongle { get { return ResourceManager.GetString("res_UnableToAuthenticateDongle", resourceCulture); } }
        internal static string res_UnableToCopySecurityKeyContentsToDongleException { get { return ResourceManager.GetString("res_UnableToCopySecurityKeyContentsToDongleException", resourceCulture); } }
        internal static string res_UnableToCreateChangeSecKeysPswdsVM { get { return ResourceManager.GetString("res_UnableToCreateChangeSecKeysPswdsVM", resourceCulture); } }
        internal static string res_UnableToCreateCreateSecKeysPswdsVM { get { return ResourceManager.GetString("res_UnableToCreateCreateSecKeysPswdsVM", resourceCulture); } }
        internal static string res_UnableToCreateVMForDongle_0 { get { return ResourceManager.GetString("res_UnableToCreateVMForDongle_0", resourceCulture); } }
        internal static string res_UnableToImportSecurityKeys { get { return ResourceManager.GetString("res_UnableToImportSecurityKeys", resourceCulture); } }
        internal static string res_UnableToReadKeysFromTheSecurityDeviceException { get { return ResourceManager.GetString("res_UnableToReadKeysFromTheSecurityDeviceException", resourceCulture); } }
        internal static string res_UnableToReadTheSecurityKeys { get { return ResourceManager.GetString("res_UnableToReadTheSecurityKeys", resourceCulture); } }
        internal static string res_UnableToReadTheSecurityKeysException { get { return ResourceManager.GetString("res_UnableToReadTheSecurityKeysException", resourceCulture); } }
        internal static string res_UnableToSaveChangesToDongle_0 { get { return ResourceManager.GetString("res_UnableToSaveChangesToDongle_0", resourceCulture); } }
        internal static string res_UnableToSetDonglePassword { get { return ResourceManager.GetString("res_UnableToSetDonglePassword", resourceCulture); } }
        internal static string res_UnableToWriteToTheDongle_0_Settings { get { return ResourceManager.GetString("res_UnableToWriteToTheDongle_0_Settings", resourceCulture); } }
        internal static string res_Unavailable { get { return ResourceManager.GetString("res_Unavailable", resourceCulture); } }
        internal static string res_UnsavedChangesToDongle_SecurityKeys { get { return ResourceManager.GetString("res_UnsavedChangesToDongle_SecurityKeys", resourceCulture); } }
        internal static string res_UpdateLicense { get { return ResourceManager.GetString("res_UpdateLicense", resourceCulture); } }
        internal static string res_UserIsCurrentlyLockedOut { get { return ResourceManager.GetString("res_UserIsCurrentlyLockedOut", resourceCulture); } }
        internal static string res_UserPasswordSuccessfullyChanged { get { return ResourceManager.GetString("res_UserPasswordSuccessfullyChanged", resourceCulture); } }
        internal static string res_ValueShouldBeBetweenXAndY { get { return ResourceManager.GetString("res_ValueShouldBeBetweenXAndY", resourceCulture); } }
        internal static string res_ValuesDoNotMatch { get { return ResourceManager.GetString("res_ValuesDoNotMatch", resourceCulture); } }
        internal static string res_XOfYCustomAccessPolicies { get { return ResourceManager.GetString("res_XOfYCustomAccessPolicies", resourceCulture); } }
        internal static string res_XOfYKeys { get { return ResourceManager.GetString("res_XOfYKeys", resourceCulture); } }
    }
}
