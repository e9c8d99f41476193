// Stands in for Caliburn.Micro's IWindowManager and WindowManager (3.x API, WPF): locates the view of a
// view model, binds it, wraps it in a window unless it is one, titles it with DisplayName unless the
// view sets a title, applies the settings (window property name -> value) and shows it. The window
// activates the view model, asks its CanClose before closing and deactivates it with close when closed;
// TryClose on the view model closes the window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    public class WindowManager : IWindowManager
    {
        /// <summary>Windows this class opened and shows now, each with whether it is modal.</summary>
        static readonly Dictionary<Window, bool> openWindows = new Dictionary<Window, bool>();

        static WindowManager()
        {
            Screen.CloseWindows = CloseWindows;
        }

        public virtual bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var window = CreateWindow(rootModel, true, context, settings);
            return window.ShowDialog();
        }

        internal void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, false, context, settings).Show();
        }

        static Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = ViewLocator.LocateForModel(rootModel, null, context);
            ViewModelBinder.Bind(rootModel, view, context);
            var window = view as Window;
            if (window == null)
            {
                window = new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
                window.SetValue(View.IsGeneratedProperty, true);
            }
            var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current?.MainWindow;
            if (window.Owner == null && owner != null && owner != window && owner.IsVisible) window.Owner = owner;
            if ((bool)window.GetValue(View.IsGeneratedProperty))
                window.WindowStartupLocation = window.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            if (rootModel is IHaveDisplayName && window.ReadLocalValue(Window.TitleProperty) == DependencyProperty.UnsetValue)
                window.SetBinding(Window.TitleProperty, new Binding("DisplayName") { Source = rootModel, Mode = BindingMode.OneWay });
            if (settings != null)
                foreach (var setting in settings)
                    window.GetType().GetProperty(setting.Key)?.SetValue(window, setting.Value, null);
            Conduct(rootModel, window, isDialog);
            return window;
        }

        static void Conduct(object rootModel, Window window, bool isDialog)
        {
            openWindows[window] = isDialog;
            (rootModel as IActivate)?.Activate();
            bool closing = false, closed = false, closedByModel = false;
            var guard = rootModel as IGuardClose;
            if (guard != null)
                window.Closing += (s, e) =>
                {
                    if (closing) { closing = false; return; }
                    bool answered = false, answer = false;
                    guard.CanClose(canClose => Execute.OnUIThread(() =>
                    {
                        if (!answered) { answered = true; answer = canClose; }
                        else if (canClose) { closing = true; window.Close(); }
                    }));
                    e.Cancel = !answered || !answer;
                    answered = true;
                };
            var deactivate = rootModel as IDeactivate;
            EventHandler<DeactivationEventArgs> deactivated = null;
            deactivated = (s, e) =>
            {
                if (!e.WasClosed || closed) return;
                deactivate.Deactivated -= deactivated;
                closing = closedByModel = true;
                window.Close();
            };
            if (deactivate != null) deactivate.Deactivated += deactivated;
            window.Closed += (s, e) =>
            {
                closed = true;
                openWindows.Remove(window);
                if (deactivate != null && !closedByModel)
                {
                    deactivate.Deactivated -= deactivated;
                    deactivate.Deactivate(true);
                }
                if ((bool)window.GetValue(View.IsGeneratedProperty)) window.Content = null;
            };
        }

        /// <summary>Closes each open window of ours that shows one of the views; a modal one gets the dialog result.</summary>
        static bool CloseWindows(IEnumerable<object> views, bool? dialogResult)
        {
            var found = false;
            foreach (var view in views.OfType<DependencyObject>())
            {
                var window = view as Window ?? Window.GetWindow(view);
                bool isDialog;
                if (window == null || !openWindows.TryGetValue(window, out isDialog)) continue;
                found = true;
                if (isDialog && dialogResult != null) window.DialogResult = dialogResult;
                else window.Close();
            }
            return found;
        }
    }
}
