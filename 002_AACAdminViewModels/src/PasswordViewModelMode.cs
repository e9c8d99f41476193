namespace AACAdmin.ViewModels
{
    /// <summary>
    /// The view-model modes for the Enter Key Password and Recovery dialogs.
    /// </summary>
    public enum PasswordViewModelMode
    {
        /// <summary>
        /// Being the first member, this is the default value of the enum.
        /// </summary>
        EnterDialog,
        ConfigureDialog,
        EnterSecurityKeyAdminDialog,
        EnterPasswordDialog = EnterDialog
    }
}
