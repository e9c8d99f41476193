namespace RPM2_ViewModel
{
    /// <summary>
    /// Marks the shell view model; 016's bootstrapper registers RPMShellViewModel under it and shows it as the root view.
    /// </summary>
    public interface IShell
    {
    }
}
