using Caliburn.Micro;
using System;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// IWindowmanager to manage opening windows
    /// </summary>
    public interface IDockAwareWindowManagers : IWindowManager
    {
        /// <summary>
        /// Show Docked window.
        /// This would show the panes that would be docked to the sides of the window
        /// </summary>
        void ShowDockedWindow(object viewModel, object context, ValueType selectWhenShown, String Location, String Name);

        /// <summary>
        /// Floating window.
        /// Shows the floating window or the window when undocked.
        /// </summary>
        void ShowFloatingWindow(object viewModel, object context, ValueType selectWhenShown);

        /// <summary>
        /// Viewing a document window.
        /// Documents are the section of the screen where all main UIs are displayed.
        /// </summary>
        void ShowDocumentWindow(object viewModel, object context, ValueType selectWhenShown, ValueType close, String Name);

        /// <summary>
        /// Activates the given pane
        /// </summary>
        void ActivatePanes(object viewModel);

        /// <summary>
        /// To Set the tab header for opened document window
        /// </summary>
        void SetTabHeader(String context, String error);

        /// <summary>
        /// Functionality to reopen an active window if it was closed
        /// </summary>
        void Activate(Object panel);
    }
}
