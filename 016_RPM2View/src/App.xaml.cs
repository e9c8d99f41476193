namespace RPM2_View {
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Reflection;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.IO.IsolatedStorage;
    using System.IO;
    using System.Runtime.Remoting;
    using System.Globalization;
    using System.ServiceProcess;
    using Infragistics.Windows.DataPresenter;

    using RPM2_Utilities;
    using RPM2_ViewModel;
    using RPM2_View.Views.Main;


    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        /// <summary>
        /// This is static because the splash thread creates the window and the progress handlers
        /// reach it without an App instance.
        /// </summary>
        public static RPMSplashWindow splashWindow;
        private Thread SplashThread;
        ToolTip _objToolTip = null; //To get a tooltip behavior for the negative assumption indicators 

        /// <summary>
        /// OnStartup overwrites this isolated-storage file with the first command-line argument.
        /// </summary>
        public static string isolatedStorageFileName = "SomeFileInTheRoot.txt";

        public App() {
            // These are hooked before InitializeComponent so that XAML load failures reach them.
            // The AppDomain event sees exceptions from any thread, but it cannot stop the process
            // from ending.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // This handler is added before the one declared in App.xaml is wired up, so it runs
            // first. The later handler sets e.Handled only when DoHandle is true.
            Application.Current.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(AppDispatcherUnhandledException);

            try {
                InitializeComponent();
            } catch (Exception ex) {
                RPMMessageBox.Show(ex.ToString());
                // The error is rethrown after it is shown, so a failed XAML load still aborts
                // construction.
                throw;
            }

            // The bootstrapper hooks Startup, which base.OnStartup raises last, and then shows the
            // shell (IShell -> RPMShellViewModel -> RPMShellView).
            new MVVMFramework.RPMAppBootstrapper();

            RPM2_Utilities.ProgressBar.ShowProgBar += ProgressBar_ShowProgBar;
            RPM2_Utilities.ProgressBar.StopProgBar += ProgressBar_StopProgBar;
            RPM2_Utilities.ProgressBar.ShowModalProgBar += ProgressBar_ShowModalProgBar;
            RPM2_Utilities.ProgressBar.ShowProgBarInUIThread += ProgressBar_ShowProgBarInUIThread;
            RPM2_Utilities.ProgressBar.StopProgBarInUIThread += ProgressBar_StopProgBarInUIThread;
        }



        /// <summary>
        /// The runtime calls this on the finalizer thread at a time it chooses, so the log entry is
        /// not ordered with shutdown.
        /// </summary>
        ~App() {
            Logger.Log(RPMLogType.Info, "RPM2 Finalization", "COMPLETE");
        }

        void ProgressBar_StopProgBar(object sender, EventArgs e) {
            // The 600 ms pause keeps the splash visible briefly and blocks whichever thread raised
            // the event.
            if (SplashWindowView.IsInitatorCalled) {
                Thread.Sleep(600);
            }

            SplashWindowView.EndSplash();
        }

        void ProgressBar_ShowProgBar(object sender, EventArgs e) {
            // An IProgUpdate sender supplies both text and title. Any other sender is turned into
            // a string, so a null sender throws here.
            var progress = sender as IProgUpdate;
            if (progress != null) SplashWindowView.ShowNew(progress.MessageText, false, progress.Title);
            else
                SplashWindowView.ShowNew(sender.ToString(), false, "");
        }

        void ProgressBar_ShowModalProgBar(object sender, EventArgs e) {
            SplashWindowView.ShowNew(sender.ToString(), true, "");
        }

        void ProgressBar_ShowProgBarInUIThread(object sender, EventArgs e) {
            SplashWindowView.Show(sender.ToString(), "");
        }

        void ProgressBar_StopProgBarInUIThread(object sender, EventArgs e) {
            SplashWindowView.CloseSplash();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            var str = (e.ExceptionObject as Exception).Message;
            Logger.Log(RPMLogType.Error, "CurrentDomain_UnhandledException", str);
            RPMMessageBox.Show(str,Translator.Translate.Translate("UncaughtException").ToString(), MessageBoxButton.OK);
        }

        void AppDispatcherUnhandledException(object sender,
           System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e) {
            // The process ID is reset before the prompt, whatever the user answers.
            Helper.UserSettings.ResetToDefaultRPMProcessID();
            // {0} is the message plus any inner message, and {1} is a newline. InvariantCulture
            // keeps the formatting independent of the UI culture.
            var msg = string.Format(CultureInfo.InvariantCulture, "An application error occurred." +
                "{1}Please check whether your data is correct and repeat the action. If this error occurs again there seems to be a " +
                "more serious malfunction in the application, and you better close it." + "{1}{1}Error: {0}{1}{1}Do you want to continue?" +
                "{1}(If you click 'Yes' you will continue with your work, if you click 'No' the application will close)", e.Exception.Message + (e.Exception.InnerException != null ? Environment.NewLine + e.Exception.InnerException.Message : null), Environment.NewLine);

            Logger.Log(RPMLogType.Error, "AppDispatcherUnhandledException", msg);
            // Any answer other than Yes shuts the application down. A Yes marks the exception
            // handled.
            if (RPMMessageBox.Show(msg, RPM2_View.Properties.Resources.RPM2AppErr, MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                Application.Current.Shutdown();
            } else {
                e.Handled = true;
            }
        }

        public bool DoHandle { get; set; }


        /// <summary>
        /// This handler is declared in App.xaml and runs after AppDispatcherUnhandledException.
        /// DoHandle is false unless it is set elsewhere, so by default the answer given in
        /// AppDispatcherUnhandledException decides whether WPF ends the process. The EndedOnError flag makes sure the splash is ended only
        /// once.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender,
            System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e) {
            if (DoHandle) {
                RPMMessageBox.Show(e.Exception.Message, "Exception Caught", MessageBoxButton.OK);
                e.Handled = true;
            } else {
                if (!SplashWindowView.EndedOnError) {
                    SplashWindowView.EndedOnError = true;
                    SplashWindowView.EndSplash();
                }
                // e.Handled keeps the value set by AppDispatcherUnhandledException.
            }
        }

        // To register Help Screen events to a Controls
        private void RegisterHelpEvents() {
            // Class handlers apply to every instance for the life of the process. Handlers on
            // Control also fire for derived types, so HelpPublisher can run several times per
            // focus change and has to give the same result each time.
            try {
                EventManager.RegisterClassHandler(typeof(Control),
                System.Windows.Controls.Control.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(Label),
                    Label.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(TextBox),
                    TextBox.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(Button),
                    Button.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(ComboBox),
                    ComboBox.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(RadioButton),
                    RadioButton.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(CheckBox),
                    CheckBox.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(ListView),
                    ListView.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(ListBox),
                    ListBox.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(MenuItem),
                    MenuItem.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(XamDataGrid),
                    Infragistics.Windows.DataPresenter.XamDataGrid.GotKeyboardFocusEvent, new RoutedEventHandler(this.HelpPublisher));
                EventManager.RegisterClassHandler(typeof(XamDataGrid),
                    Infragistics.Windows.DataPresenter.DataPresenterBase.CellActivatedEvent, new RoutedEventHandler(this.HelpPublisher));
            } catch (Exception e) {
                RPMMessageBox.Show(Translator.Translate.Translate("ExcpRegHelp").ToString() + e.ToString());
                throw;
            }
        }

        protected override void OnStartup(StartupEventArgs e) {
            try {
                // Translation has to be set up first because every message below, including the
                // one in the outer catch, calls Translator.
                SetResxManager();
                RPM2_Utilities.Translator.Translate = RPM2_View.Localization.TranslationManager.Instance.TranslationProvider;

                #region Checking service event log
                EnsureEventVwrStarted();
                #endregion

                #region Configuration settings
                try {
                    //Defining the AppData Roaming Configuration settings for Properties.Setting
                    ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                    if (RPM2_View.Properties.Settings.Default.IsUpgradeRequired) {
                        // Upgrade copies user settings from the previous version's user.config.
                        RPM2_View.Properties.Settings.Default.Upgrade();
                        RPM2_View.Properties.Settings.Default.IsUpgradeRequired = false;
                    }
                } catch (ConfigurationErrorsException ex) {
                    RPMMessageBox.Show(Translator.Translate.Translate("DefaultApplicationSettings").ToString(), MessageBoxButton.OK);
                    // Delete the corrupted user.config file.
                    try {
                        // After the file is deleted, settings load with their defaults the next
                        // time they are read.
                        CommonFunctionalities.DeleteFile(ex.Filename);
                    } catch (System.Exception ex1) {
                        Logger.Log(RPMLogType.Error, Translator.Translate.Translate("ConfigurationFileDeleteError").ToString() + ex1.Message, "App::OnStartup()");
                    }
                }
                #endregion
                // Creating Splash Thread
                SplashThread = new Thread(ShowSplash);
                // WPF windows need an STA thread. Making it a background thread means it does not
                // keep the process alive after the main thread exits.
                SplashThread.SetApartmentState(ApartmentState.STA);
                SplashThread.IsBackground = true;
                SplashThread.Name = "Splash Screen";
                // Invoking Splash Screen
                SplashThread.Start();

                string appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                Logger.Log(RPMLogType.Info, "Application Started: " + appVersion, "App::OnStartup()");
                //for passing commmand line args to view model
                if (Environment.GetCommandLineArgs().Length > 1) {
                    IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                    using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(isolatedStorageFileName, FileMode.Create, store)))
                        writer.Write(Environment.GetCommandLineArgs()[1]);
                }
                // Registering events for common controls.
                EventManager.RegisterClassHandler(typeof(TextBox), TextBox.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
                EventManager.RegisterClassHandler(typeof(TextBox), TextBox.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
                EventManager.RegisterClassHandler(typeof(TextBox), TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));
                EventManager.RegisterClassHandler(typeof(TextBox), TextBox.PreviewKeyUpEvent, new KeyEventHandler(TextBoxPreviewKeyUpEvent));
                EventManager.RegisterClassHandler(typeof(Rectangle), Rectangle.MouseDownEvent, new MouseButtonEventHandler(Rectangle_MouseDownEvent));
                EventManager.RegisterClassHandler(typeof(Rectangle), Rectangle.MouseLeaveEvent, new MouseEventHandler(Rectangle_MouseLeaveEvent));

                RegisterHelpEvents();
                // The base call comes last so that the Startup event is raised only after all of
                // this setup is done.
                base.OnStartup(e);
            } catch (Exception ex) {
                var errMsg = "Error in App::OnStartup()\n" + ex.Message +
                             "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n"
                             + ex.StackTrace;
                Logger.Log(RPMLogType.Error, "App", errMsg);
                RPMMessageBox.Show(Translator.Translate.Translate("ExcpStartup").ToString() + ex.ToString());
                // The exception is logged and shown, then rethrown so startup still fails.
                throw;
            }
        }

        /// <summary>
        /// To Set the local TranslationManager
        /// </summary> 
        public void SetResxManager() {
            Localization.TranslationManager.Instance.TranslationProvider = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
        }

        /// <summary>
        /// Method to ignore the textbox default selection behaviour on mouse left button click
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e) {
            // The click can land on an inner element of the template, so walk up to the owning
            // TextBox.
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null) {
                var textBox = (TextBox)parent;
                // The first click only focuses the box and is marked handled, so SelectAllText
                // keeps the full selection instead of the click placing the caret. Later clicks
                // behave normally.
                if (!textBox.IsKeyboardFocusWithin) {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Registering generic helpsystem in here - will make sure that any controls / datagrids with a "HelpKey" will find the right help subject if pressed F1 or similar
        /// The methods will look up the help subject with the corresponding Help Key directly in the help project.
        /// </summary>
        private void HelpPublisher(object sender, RoutedEventArgs e) {
            Control ctrl = e.OriginalSource as Control;

            // Due to the the way help is registred this class can get the parent control - which in some cases are not really extremely usefull
            if (sender != null && sender.GetType() == typeof(XamDataGrid)) {
                ctrl = sender as XamDataGrid;
            } else if (sender != null && sender.GetType() == typeof(ListBox)) {
                ctrl = sender as ListBox;
            } else if (sender != null && sender.GetType() == typeof(ListView)) {
                ctrl = sender as ListView;
            }

            if (ctrl != null) {
                try {
                    string key = Helper.HelpProvider.GetHelpString(ctrl);

                    if (!string.IsNullOrEmpty(key))
                        HelpView.SetHelpPage(key);

                } catch (Exception) {
                    RPMMessageBox.Show(Translator.Translate.Translate("HelpPublisherException").ToString());
                }
            }
        }

        /// <summary>
        /// Method to for textbox generic selection behaviour on gotkeyboard focus event
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e) {
            var tb = e.OriginalSource as TextBox;
            if (tb != null)
                tb.SelectAll();
        }

        /// <summary>
        /// Method to move focus on 'Enter Key' hit when the focus in a text box control
        /// </summary>
        private void TextBoxPreviewKeyUpEvent(object sender, KeyEventArgs e) {
            var focusedTb = e.OriginalSource as TextBox;
            if (focusedTb != null) {
                // Both Return and Escape move focus to the next control and are marked handled.
                if (e.Key == Key.Return) {
                    e.Handled = true;
                    focusedTb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }

                if (e.Key == Key.Escape) {
                    e.Handled = true;
                    focusedTb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        private void ShowSplash() {
            splashWindow = new RPMSplashWindow();
            // An X of 0 means no saved position. The window is centred using half of 400 by 300;
            // for example, on a 1920 by 1080 screen Left is 760 and Top is 390.
            if (Math.Abs(RPM2_View.Properties.Settings.Default.SplashStartPosition.X - 0.00) < 0.00001) {
                var screen = CommonFunctionalities.GetPrimaryScreen();
                if (screen != null) {
                    splashWindow.Left = (screen.Bounds.Width / 2) - 200;
                    splashWindow.Top = (screen.Bounds.Height / 2) - 150;
                }
            } else {
                splashWindow.Left = RPM2_View.Properties.Settings.Default.SplashStartPosition.X;
                splashWindow.Top = RPM2_View.Properties.Settings.Default.SplashStartPosition.Y;
            }

            splashWindow.Show();
            // This runs the splash thread's own message loop and returns only when that dispatcher
            // shuts down.
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// To show the tooltip for the rectangle
        /// </summary>
        /// <param name="sender"> For the instance of the rectangle</param>
        /// <param name="e">TO get the events of the instance</param>
        private void Rectangle_MouseDownEvent(object sender, MouseButtonEventArgs e) {
            FrameworkElement element = sender as FrameworkElement;
            if (element.ToolTip != null) {
                // Only plain tooltip content is wrapped here. ToolTip objects are left to WPF. Any
                // previous popup is released first, so at most one stays open.
                if (!(element.ToolTip is ToolTip)) {
                    if (null != _objToolTip) {
                        if (true == _objToolTip.IsOpen) {
                            _objToolTip.StaysOpen = false;
                        }
                        _objToolTip = null;
                    }
                    _objToolTip = new ToolTip() { Content = element.ToolTip, StaysOpen = true, IsOpen = true };
                }
            }
        }

        /// <summary>
        /// To Show the tooltip for the given Rectangle shape
        /// </summary>
        /// <param name="sender"> For the instance of the rectangle</param>
        /// <param name="e">TO get the events of the instance</param>
        private void Rectangle_MouseLeaveEvent(object sender, MouseEventArgs e) {
            if (null != _objToolTip) {
                if (true == _objToolTip.IsOpen) { _objToolTip.StaysOpen = false; }
                _objToolTip.IsOpen = false;
                _objToolTip = null;
            }
        }
        /// <summary>
        /// TO check if the eventvwr service is started. Otherwise start the Event Log Service
        /// </summary>
        private void EnsureEventVwrStarted() {
            // Starting a service can fail for lack of rights, and WaitForStatus throws after 5000
            // ms. Either way the error only goes to the console and startup continues.
            ServiceController eventServiceController = new ServiceController("EventLog");
            try {
                if (eventServiceController.Status != ServiceControllerStatus.Running) {
                    var timeOutConst = TimeSpan.FromMilliseconds(5000);
                    eventServiceController.Start();
                    eventServiceController.WaitForStatus(ServiceControllerStatus.Running, timeOutConst);
                }
            } catch (System.Exception exc) {
                System.Console.WriteLine("Exception occurred attempting to start EventLog service. " + exc.Message);
            }
        }
    }
}
