// Stands in for Caliburn.Micro's BootstrapperBase (3.x API, WPF): Initialize hands the UI thread to
// Execute, points IoC at GetInstance, runs Configure and (with useApplication) calls OnStartup when the
// WPF application starts; DisplayRootViewFor shows the root view model's view as a window.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public class BootstrapperBase
    {
        readonly bool useApplication;
        bool isInitialized;

        protected BootstrapperBase(bool useApplication = true)
        {
            this.useApplication = useApplication;
        }

        public void Initialize()
        {
            if (isInitialized) return;
            isInitialized = true;
            Execute.SetUIContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
            IoC.GetInstance = GetInstance;
            if (useApplication && Application.Current != null)
                Application.Current.Startup += OnStartup;
            Configure();
        }

        protected virtual void Configure() { }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e) { }

        protected void DisplayRootViewFor<TViewModel>(IDictionary<string, object> settings = null)
        {
            var windowManager = IoC.Get<IWindowManager>() as WindowManager ?? new WindowManager();
            windowManager.ShowWindow(IoC.GetInstance(typeof(TViewModel), null), null, settings);
        }
    }
}
