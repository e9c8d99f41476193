using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Controls.Events;
using RPM2_Utilities;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Systems
{
    public partial class MCPTTSystemDetailView : UserControl
    {
        RPM2_ViewModel.MCPTTSystemDetailViewModel _currentScreenViewModel;
        public MCPTTSystemDetailView()
        {
            InitializeComponent();
            this.Loaded += MCPTTSystemDetailView_Loaded;
        }

        private void MCPTTSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is put on the name box before the focus manager call below.
            Sysname.Focus();
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as RPM2_ViewModel.MCPTTSystemDetailViewModel;
            RPMFocusManager.SetFocus();
            if (_currentScreenViewModel != null)
            {
                // Removing before adding keeps exactly one Closing handler even when Loaded runs
                // again.
                _currentScreenViewModel.AttemptingDeactivation -= Closing;
                _currentScreenViewModel.AttemptingDeactivation += Closing;
            }
        }
        /// <summary>
        /// TextBox focus out event used for all textboxes.
        /// </summary>
        private void Sysname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

            (sender as FrameworkElement).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // If there is an error, then an infinite loop is created unless we stop the navigation.
            if (Validation.GetHasError(sender as DependencyObject))
            {
                // Cancelling the focus change keeps the cursor in the box with the invalid name,
                // and its text is selected for retyping.
                e.Handled = true;
                (sender as TextBox).SelectAll();
            }
        }
        /// <summary>
        /// This handles Txt PreviewKeyDown.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //Check if space key is pressed.
            if (e.Key == Key.Space)
            {
                // Wired in the XAML to the three authentication text boxes, so a space can never
                // be typed into them.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Windows closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(Object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            // A failure here is logged and never thrown back into the view model's deactivation.
            try
            {
                //Deactivate view model if the object is not null/empty.
                if (_currentScreenViewModel != null)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }

                // This is never null inside an instance method, so only the DataContext test can
                // be false.
                if (this != null && this.DataContext != null)
                {
                    //Set DataContext 
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.View, "MCPTT System Detail View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
