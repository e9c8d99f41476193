using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SignalingOptionsView.xaml
    /// </summary>
    public partial class SignalingOptionsView : UserControl
    {
        #region Variables

        private SignalingOptionsViewModel signalingOptionsVMLocator;

        #endregion Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalingOptionsView"/> class.
        /// </summary>
        public SignalingOptionsView()
        {
            InitializeComponent();
            this.Loaded += SignalingOptionsView_Loaded;
            // Hides the first grid column and the grid's own Export button on this screen.
            MDCAliasGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            MDCAliasGrid.BtnExport.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Signaling Options View Loaded
        /// </summary>
        /// <param name="sender">Object Reference</param>
        /// <param name="e">Arguments passed</param>
        private void SignalingOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            SignalingOptionsViewModel vmLocator = (SignalingOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // Clears any selection left from the last visit so the screen opens with none.
            if (vmLocator.SelectedSignals.Count > 0)
            {
                vmLocator.SelectedSignals.Clear();
            }

            RPMFocusManager.SetFocus();

            // A null view model skips the subscription, and Closing then does nothing.
            this.signalingOptionsVMLocator = (SignalingOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (this.signalingOptionsVMLocator != null)
            {
                this.signalingOptionsVMLocator.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        /// Occurs when [closing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Caliburn.Micro.DeactivationEventArgs"/> instance containing the event data.</param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (signalingOptionsVMLocator != null)
                {
                    // Unsubscribe first so the teardown runs once per subscription. Loaded can
                    // fire again, and each time it adds another handler.
                    this.signalingOptionsVMLocator.AttemptingDeactivation -= Closing;
                    this.signalingOptionsVMLocator.ViewModelDeactivate();
                    this.DataContext = null;

                    // Clearing the data source first lets the grid let go of the alias list before
                    // it leaves the visual tree.
                    MDCAliasGrid.DataSource = null;
                    if (this.grdSignalingOptions.Children.Contains(MDCAliasGrid))
                    {
                        // The grid carries an x:Name, so its name must be unregistered before it
                        // is removed, or the name stays registered with nothing behind it. The
                        // Contains check keeps a second call from unregistering a name that is
                        // already gone.
                        this.grdSignalingOptions.UnregisterName("MDCAliasGrid");
                        this.grdSignalingOptions.Children.Remove(MDCAliasGrid);
                    }

                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed teardown does not block the
                // deactivation.
                Logger.Error(Logger.ScreenType.View, "Signaling Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Used to handle key press event(preview key event) and
        /// doesn't allow pressing the Space button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // In WPF a space may not reach PreviewTextInput, so it is blocked at key-down for
            // every time field.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Used to handle key press event(preview) for Hang time text field.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void txtHangTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any non-digit in the composed text blocks the whole input. Text with no characters
            // has no matches and is let through.
            if (Regex.Matches(e.Text, "[^0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method is called when the BtnMoveDown in the DataGrid is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void MoveDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reordering is handled by the grid, and any error goes back to the caller.
                MDCAliasGrid.BtnMoveDown_Click(sender, e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is called when the BtnMoveUp in the MDCAliasGrid Data Grid is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MDCAliasGrid.BtnMoveUp_Click(sender, e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
