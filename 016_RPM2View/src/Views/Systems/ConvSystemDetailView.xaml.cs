using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System.Windows.Input;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Converntional System Detail View.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    public partial class ConvSystemDetailView : UserControl
    {
        #region Private_Member_Variables
                
        /// <summary>
        /// The conventional detail content view model
        /// </summary>
        private ConvSystemDetailViewModel _viewModel = null;

        #endregion Private_Member_Variables

        #region Public_Member_Methods

        public ConvSystemDetailView()
        {
            InitializeComponent();
            this.Loaded += ConvSystemDetailView_Loaded;
        }

        #endregion  Public_Member_Methods
        #region Private_Member_Methods

        /// <summary>
        /// Handles the Loaded event of the ConvSystemDetailView control.
        /// Select the textbox on loading and focus
        /// Attach deactivation event to view model
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ConvSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            // Put the caret in the system name first, which is the field that holds focus while it
            // is invalid.
            Sysname.Focus();
            RPMFocusManager.SetFocus();
            // The view model is looked up on each Loaded, because Loaded can fire again whenever
            // the view is re-attached to the visual tree.
            _viewModel = (ConvSystemDetailViewModel)ViewModelLocator.LocateForView(this);
            if(_viewModel != null)
            {
                // Removing before adding keeps exactly one Closing subscription, so repeated
                // Loaded events never make Closing run twice per deactivation.
                _viewModel.AttemptingDeactivation -= Closing;
                // To get called when Deactivate is called
                _viewModel.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        /// Lost keyboard focus for controls
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">event arguments</param>
        private void Sysname_PreviewLostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            (sender as TextBox).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // The binding source is updated just above so validation has run before its error
            // state is read here.
            if(Validation.GetHasError(sender as TextBox))
            {
                // Handling the preview event cancels the focus change, so focus stays in the name
                // box until its value is valid.
                e.Handled = true;
                (sender as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Previews the key down on disallowed textboxes.
        /// Typing space is not allowed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //When putting red focus on a control and hitting the space bar the control 
            //automatically loses focus. This event will prevent that action.
            if (e.Key == Key.Space)
            {
                // Marking the key handled stops the TextBox from ever receiving the space from the
                // keyboard.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loaded handler for combo boxes.
        /// When selected object is non null try to find the same item from ItemsSource
        /// and then replace with the one found in ItemsSource
        /// This helps to solve the reference of the same but object being different
        /// mismatch issue
        /// </summary>
        /// <param name="sender">Object generating the event</param>
        /// <param name="e">event arguments</param>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // A direct cast throws if the sender is not a ComboBox, so the null check below only
            // catches a null sender.
            ComboBox cb = (ComboBox)sender;
            if (cb != null)
            {
                // Save the selected Item
                object value = cb.SelectedItem;
                // Update the ItemsSource first
                cb.GetBindingExpression(ItemsControl.ItemsSourceProperty).UpdateTarget();

                // With nothing selected there is nothing to re-select; only the ItemsSource
                // refresh above runs.
                if (value != null)
                {
                    foreach (object item in cb.ItemsSource)
                    {
                        // For object operands, == compares references, so only the same instance
                        // counts as a match here.
                        if (item == value)
                        {
                            // find the view model is it is null
                            if (_viewModel == null)
                            {
                                // A combo box's Loaded can fire before this view's Loaded has set
                                // _viewModel, so it is located here too.
                                _viewModel = (ConvSystemDetailViewModel)ViewModelLocator.LocateForView(this);
                            }
                            // Turn off property rase change notification while setting the item
                            // Or corresponding changes will come in and could wipe out the settings that follow
                            if(_viewModel.ConvSystemData != null)
                            {
                                // Notifications stay off while the item is reassigned, so changes
                                // triggered by this selection cannot overwrite the settings that
                                // follow.
                                _viewModel.ConvSystemData.FireRaisePropertyChange = false;
                            }
                            cb.SelectedItem = item;
                            // Resume the property change notifications
                            if(_viewModel.ConvSystemData != null)
                            {
                                // Turn notifications back on right away, since the same
                                // ConvSystemData object keeps being edited after this.
                                _viewModel.ConvSystemData.FireRaisePropertyChange = true;
                            }
                            // Stop at the first match; later entries are not checked.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closing handlers for Conventional System View
        /// </summary>
        /// <param name="sender">Originator of event</param>
        /// <param name="closing">Closing event arguments</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_viewModel != null)
                {
                    // Deactivate the view model while the DataContext is still attached, then
                    // clear it to drop the bindings.
                    _viewModel.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // The error is only logged and not rethrown, so deactivation goes on even if
                // cleanup fails.
                Logger.Error(Logger.ScreenType.RadioDetails, "Conventional System Detail View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        #endregion   Private_Member_Methods
    }
}
