using System;
using Caliburn.Micro;

namespace RPM2_Utilities
{
    /// <summary>
    /// The application's event aggregator and docking window manager, the singletons the
    /// bootstrapper's container holds. The window manager's interface is declared by the view
    /// models, above this part, so it is looked up by name and handed out as dynamic.
    /// </summary>
    public static class EventAggregator
    {
        public static IRPMEventAggregator _eventAggregator => IoC.Get<IRPMEventAggregator>();

        public static dynamic _windowManager => IoC.GetInstance(Type.GetType("RPM2_ViewModel.IDockAwareWindowManagers, Rpm2_ViewModel"), null);
    }
}
