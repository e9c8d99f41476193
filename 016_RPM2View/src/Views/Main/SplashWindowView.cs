using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// The progress window that RPM2_Utilities.ProgressBar's events open and close (see App):
    /// ShowNew runs it on its own STA thread so it keeps drawing while the UI thread works, Show
    /// opens it on the UI thread. A modal one disables the main window until it ends.
    /// </summary>
    public static class SplashWindowView
    {
        static Window window;
        static Window uiWindow;
        static Window disabledOwner;

        /// <summary>True while a window opened by ShowNew is up.</summary>
        public static bool IsInitatorCalled { get; private set; }

        /// <summary>Set once the splash has been ended for an unhandled exception.</summary>
        public static bool EndedOnError;

        public static void ShowNew(string text, bool modal, string title)
        {
            if (modal && Application.Current != null)
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    disabledOwner = Application.Current.MainWindow;
                    if (disabledOwner != null) disabledOwner.IsEnabled = false;
                }));
            if (window != null)
            {
                Window shown = window;
                shown.Dispatcher.BeginInvoke(new System.Action(() => { shown.Title = title; ((TextBlock)shown.Content).Text = text; }));
                return;
            }
            IsInitatorCalled = true;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                window = Create(text, title);
                window.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                window.Show();
                ready.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        public static void Show(string text, string title)
        {
            if (uiWindow == null)
            {
                uiWindow = Create(text, title);
                uiWindow.Show();
            }
            else
            {
                uiWindow.Title = title;
                ((TextBlock)uiWindow.Content).Text = text;
            }
        }

        public static void EndSplash()
        {
            Window shown = window;
            window = null;
            IsInitatorCalled = false;
            if (shown != null)
                shown.Dispatcher.BeginInvoke(new System.Action(shown.Close));
            // Queued behind the disabling above, so a modal window's owner is enabled again.
            Application.Current?.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (disabledOwner != null) disabledOwner.IsEnabled = true;
                disabledOwner = null;
            }));
        }

        public static void CloseSplash()
        {
            if (uiWindow != null) uiWindow.Close();
            uiWindow = null;
        }

        static Window Create(string text, string title)
        {
            return new Window
            {
                Title = title,
                Content = new TextBlock { Text = text, Margin = new Thickness(20), TextWrapping = TextWrapping.Wrap },
                Width = 400,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false,
                Topmost = true
            };
        }
    }
}
