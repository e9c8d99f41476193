using System;
using System.Windows.Input;
using System.Reflection;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// Retrieves application-specific information that will
    /// be shown in the About box.
    /// </summary>
    public sealed class AboutViewModel
    {
        private ICommand closeViewCommand;

        /// <summary>
        /// The application's name.
        /// </summary>
        private string applicationName;

        /// <summary>
        /// The application's copyright.
        /// </summary>
        private string applicationCopyright;

        /// <summary>
        /// The application's version, including its configuration.
        /// </summary>
        private string applicationVersion;

        /// <summary>
        /// Occurs when the view needs to be closed.
        /// </summary>
        public event EventHandler RequestCloseView;

        /// <summary>
        /// Initializes a new instance of AboutViewModel.
        /// </summary>
        public AboutViewModel()
        {
            Assembly ass = Assembly.GetEntryAssembly();

            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(ass, typeof(AssemblyCopyrightAttribute));
            AssemblyConfigurationAttribute configuration = (AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(ass, typeof(AssemblyConfigurationAttribute));
            AssemblyName assemblyName = ass.GetName();

            this.applicationName = StringsResource.res_ApplicationName;
            this.applicationVersion = configuration.Configuration + " (" + assemblyName.Version.ToString(4) + ")";
            this.applicationCopyright = copyright.Copyright;
        }

        /// <summary>
        /// Gets the application's copyright. 
        /// </summary>
        public string ApplicationCopyright { 
            get { return applicationCopyright; }
        }

        /// <summary>
        /// Gets the application's name. 
        /// </summary>
        public string ApplicationName { 
            get { return applicationName; }
        }

        /// <summary>
        /// Gets the application's version.
        /// </summary>
        public string ApplicationVersion { 
            get { return applicationVersion; }
        }

        /// <summary>
        /// Gets the command for closing the view.
        /// </summary>
        public ICommand CloseViewCommand
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command
                // instance.
                if (closeViewCommand == null)
                    closeViewCommand = new RelayCommand(OnCloseViewCommand);

                return closeViewCommand;
            }
        }

        /// <summary>
        /// Closes the view.
        /// </summary>
        /// <param name="obj">The parameter is not used.</param>
        private void OnCloseViewCommand(object obj)
        {
            // The event is null when nothing has subscribed.
            if (RequestCloseView != null)
                RequestCloseView(this, EventArgs.Empty);
        }
    }
}
