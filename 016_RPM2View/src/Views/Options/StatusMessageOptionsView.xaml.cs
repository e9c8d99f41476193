#region

using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_ViewModel;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    ///     Interaction logic for StatusMessageOptionsView.xaml
    /// </summary>
    public partial class StatusMessageOptionsView
    {
        #region Data members

        /// <summary>
        /// Located on Loaded and kept so Closing can unsubscribe from the same view model instance
        /// it subscribed to.
        /// </summary>
        private StatusMessageOptionsViewModel _currentScreenViewModel;

        #endregion
        #region Constructor

        /// <summary>
        ///     Initialise the StatusMessageOptionsView control
        /// </summary>
        public StatusMessageOptionsView()
        {
            InitializeComponent();
            Loaded += StatusMessageOptionsView_Loaded;
            // Hiding the columns delete
            StatusGrid.FieldCollection[0].Visibility = Visibility.Hidden;
            // The grids are shared custom controls; this page hides their first field and
            // Duplicate button for both the status and message lists.
            StatusGrid.BtnDuplicate.Visibility = Visibility.Hidden;
            MessageGrid.FieldCollection[0].Visibility = Visibility.Hidden;
            MessageGrid.BtnDuplicate.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Ons the Loaded event.
        /// </summary>
        private void StatusMessageOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as StatusMessageOptionsViewModel;
            if (_currentScreenViewModel != null)
            {
                // Closing removes this handler again, so each Loaded subscription is matched by
                // one removal on deactivation.
                _currentScreenViewModel.AttemptingDeactivation += Closing;
            }
            if (_currentScreenViewModel != null && _currentScreenViewModel.SelectedStatus.Count > 0)
            {
                // Selections are cleared on every load so the grids start with nothing selected
                // when the page is shown again.
                _currentScreenViewModel.SelectedStatus.Clear();
            }
            if (_currentScreenViewModel != null && _currentScreenViewModel.SelectedMessage.Count > 0)
            {
                _currentScreenViewModel.SelectedMessage.Clear();
            }
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Event for Text input in textbox. Allow only numeric in the text box.
        /// </summary>
        private void txtHangTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //Regular Expression added to allow only numeric value in Text Box
            if (Regex.Matches(e.Text, "[^0-9]").Count == 0)
            {
                // Any non-digit in the composed text rejects the whole input, e.g. "12" is
                // accepted and "1a" is dropped entirely.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event for key press in textbox. Blocks the editing keys in the text box.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space never reaches PreviewTextInput, so it has to be blocked here, along with
            // Backspace, Delete, X and left Ctrl.
            if (e.Key == Key.Space || e.Key == Key.Back || e.Key == Key.LeftCtrl || e.Key == Key.X ||
                e.Key == Key.Delete)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event for text change of the numeric up down.
        /// </summary>
        private void ModeHangTimeTextChanged(object sender, TextChangedEventArgs e)
        {
            //Removes every character other than digits and the letters I, N and F
            string finalString = txtModeHangTime.Text;
            // Loops over the original text while stripping from a copy; Replace removes every
            // occurrence, so "1a2a" becomes "12". Only uppercase I, N and F survive.
            foreach (char c in txtModeHangTime.Text.ToCharArray())
            {
                if (!Regex.IsMatch(c.ToString(), "^[0-9INF]*$"))
                {
                    finalString = finalString.Replace(c.ToString(), "");
                }
            }
            // Setting Text raises TextChanged again, but the second pass finds nothing to strip
            // and leaves the text unchanged.
            txtModeHangTime.Text = finalString;
        }

        /// <summary>
        ///     Used to invoke the viewmodel function to perform the data deinitialisation.
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="closing">Event associated with changing the selected topic.</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_currentScreenViewModel != null)
                {
                    // Unsubscribe before deactivating so a repeated deactivation does not run this
                    // cleanup twice.
                    _currentScreenViewModel.AttemptingDeactivation -= Closing;
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                // Cleared even when no view model was found, so the view drops its bindings on
                // close.
                DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Options, "Status Message Options View", ex.Message, ex.StackTrace);
            }
        }

        #endregion
    }
}
