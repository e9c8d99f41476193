using System;
using Infragistics.Windows.DockManager;

namespace RPM2_View.MVVMFramework
{
    /// <summary>
    /// Converts between the dock manager's two location enums, whose members share their names
    /// (DockedLeft, DockedTop, ...).
    /// </summary>
    public static class PaneLocationExtensions
    {
        public static PaneLocation ToPaneLocation(this InitialPaneLocation location)
        {
            return (PaneLocation)Enum.Parse(typeof(PaneLocation), location.ToString());
        }

        public static InitialPaneLocation ToInitialPaneLocation(this PaneLocation location)
        {
            return (InitialPaneLocation)Enum.Parse(typeof(InitialPaneLocation), location.ToString());
        }
    }
}
