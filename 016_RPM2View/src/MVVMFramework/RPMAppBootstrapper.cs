using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;

namespace RPM2_View.MVVMFramework
{
    /// <summary>
    /// RPM2 overrides Caliburn.Micro's BootstrapperBase to provide managed
    /// configuration of root view and infrastructure.
    /// </summary>
    [System.CLSCompliant(false)]
    public class RPMAppBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// Manages view construction and injection of dependencies
        /// </summary>
        private SimpleContainer container;

        /// <summary>
        /// Initialize instances of the application framework.
        /// Create a "view first" MVVM framework using
        /// Caliburn.Micro.
        /// </summary>
        public RPMAppBootstrapper() 
            : base(true)
        {
            // Initialize runs Configure, and base(true) ties this bootstrapper to the WPF
            // Application so its startup calls OnStartup.
            Initialize();
        }

        /// <summary>
        /// Change the RPM2 View Locator Naming Convention from
        /// NamespaceViewModels to NamespaceViews
        /// </summary>
        protected override void Configure()
        {
            // Each mapping lets a RPM2_ViewModel type named XViewModel resolve to XView in the
            // target namespace. A view placed in a namespace not listed here is not found.
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.CustomControl", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Personality", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.ErrorPanel", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Main", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Systems", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Sets", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.PersonalitySynopsis", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Sample", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Options", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Zones", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.GlobalSets", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.UserProfile", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.VoiceAnnunciation", "View");
            ViewLocator.AddNamespaceMapping("RPM2_ViewModel", "RPM2_View.Views.Progress", "View");

            // GetInstance and GetAllInstances read this container, so it must be filled here
            // before any screen is resolved.
            container = new SimpleContainer();

            // Singletons give every screen the same window manager, dock manager and event
            // aggregator.
            container.Singleton<IWindowManager, WindowManager>();
                                
            container.Singleton<IDockAwareWindowManagers, DockWindowManager>();

            container.Singleton<IRPMEventAggregator, RPMEventAggregator>();

            // Make RPMShellViewModel the "root model" and enforce 
            // it as a single instance - singleton
            
            container.RegisterHandler(typeof(IShell), null, c => c.GetInstance(typeof(RPMShellViewModel), null));
            // Requests for the concrete RPMShellViewModel type get one shared instance.
            container.RegisterSingleton(typeof(RPMShellViewModel), null, typeof(RPMShellViewModel));
        }

        /// <summary>
        /// Defines an interface for working with IoC containers.
        /// </summary>
        /// <param name="serviceType">The type of service instance being requested.</param>
        /// <param name="key">The key of service instance being requested; null if there is no specific key.</param>
        /// <returns>The located services.</returns>
        protected override object GetInstance(Type serviceType, string key)
        {
            // A missing registration fails here with an exception rather than passing on a null.
            var instance = container.GetInstance(serviceType, key);

            if (instance != null)
                return instance;

            throw new InvalidOperationException("Could not locate any instances.");
        }

        /// <summary>
        /// Defines an interface for working with IoC containers.
        /// </summary>
        /// <param name="serviceType">The type.</param>
        /// <returns>The located services.</returns>
        protected override IEnumerable<object> GetAllInstances(Type serviceType)
        {
            return container.GetAllInstances(serviceType);
        }

        /// <summary>
        /// Display the Caliburn framework RootModel
        /// The RootModel will in turn display the configured RootView
        /// The RootView will translate the ViewModelName to the 
        /// configured namespace, and find the first-read RootView
        /// that matches the convention
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            // IShell comes from GetInstance, and its view is found through the mappings in
            // Configure.
            DisplayRootViewFor<IShell>();
        }
    }
}
