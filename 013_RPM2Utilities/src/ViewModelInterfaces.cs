namespace RPM2_Utilities
{
    /// <summary>
    /// Marker for the view models of the pages (025 ViewModelBase), so the utilities can pass the
    /// active page around without knowing the view-model assembly.
    /// </summary>
    public interface IViewModelBase
    {
    }

    /// <summary>
    /// Marker for the personality view model (025 PersonalityViewModel) held by RPMEventAggregator.
    /// </summary>
    public interface IPersonalityViewModel
    {
    }
}
