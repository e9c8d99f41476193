namespace RPM2_View.Views.Options
{
    using Infragistics.Windows.DataPresenter.Events;
    using RPM2_Utilities;
    using RPM2_ViewModel;
    using System;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Infragistics.Windows.DataPresenter;
    using Caliburn.Micro;

    /// <summary>
    /// Interactive Logic for DigitalVoiceOptionsView.xaml
    /// </summary>
    public partial class DigitalVoiceOptionsView : UserControl
    {
        #region Fields

        /// <summary>
        /// current screen view model
        /// </summary>
        private DigitalVoiceOptionsViewModel _currentScreenViewModel = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalVoiceOptionsView" /> class.
        /// </summary>
        public DigitalVoiceOptionsView()
        {
            //Intialize the component
            this.InitializeComponent();
            //collapse the default col of the grid(Going to be auto generated)
            ((FieldItem)this.ARC4KeyGrid.FieldCollection[0]).Visibility = Visibility.Collapsed;

            //visibility of the duplicate button is collapsed
            this.ARC4KeyGrid.BtnDuplicate.Visibility = Visibility.Collapsed;

            //EditModeStarting event passed to ARC4 key generic grid
            this.ARC4KeyGrid.RPMGenericGrid.EditModeStarting += new EventHandler<EditModeStartingEventArgs>(this.RPMGenericGrid_EditModeStarting);

            this.Loaded += new RoutedEventHandler(this.DigitalVoiceOptionsView_Loaded);
        }
     
        #endregion

        #region Close

        /// <summary>
        /// Locates the view model and subscribes to its deactivation
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void DigitalVoiceOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            this._currentScreenViewModel = ViewModelLocator.LocateForView(this) as DigitalVoiceOptionsViewModel;//get the viewmodel for this view
            // Subscribed on each load; Closing removes it again.
            _currentScreenViewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

            //Focus to first control
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// ViewModel disposed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DeactivationEventArgs" /> instance containing the event data.</param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
               
                // dispose the viewmodel
                if (this._currentScreenViewModel != null)
                {
                    // Unsubscribe before deactivating so a repeated deactivation attempt does not
                    // run this cleanup again, and the view model no longer holds a reference to
                    // this view.
                    this._currentScreenViewModel.AttemptingDeactivation -= Closing;
                    this._currentScreenViewModel.ViewModelDeactivate();
                }

                // Dropping the DataContext detaches bindings from the view model that was just
                // deactivated.
                this.DataContext = null;
               
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure during cleanup does not stop
                // the screen from closing.
                Logger.Error(Logger.ScreenType.Systems, "Digital Voice Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }


        #endregion

        #region Private Method

        /// <summary>
        /// Handles the EditModeStarting event of the RPMGenericGrid control. Clears the ARC4 key value when its cell starts editing.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EditModeStartingEventArgs"/> instance containing the event data.</param>
        private void RPMGenericGrid_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            // This is a direct cast, so any other kind of row item throws here rather than
            // skipping the clear.
            DigitalVoiceOptionARC4Key item = (DigitalVoiceOptionARC4Key)e.Cell.Record.DataItem;

            // Only edits to the ARC4 display field that already hold a value are cleared, so a key
            // is always re-entered from empty and never edited in part.
            if (ARC4KeyGrid.xamDataGrid1.ActiveDataItem != null && ((FieldItem)e.Cell.Field).Name == "ARC4KeyValueForDisplay" && e.Cell.Value != null)
            {
                e.Cell.Value = string.Empty;

                if (item.ARC4KeyValue != null)
                {
                    // The stored key is cleared as well as the shown cell, so the old value cannot
                    // survive when the user leaves the new entry blank.
                    item.ARC4KeyValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Handles the Loaded event of the ARC4KeyValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ARC4KeyValue_Loaded(object sender, RoutedEventArgs e)
        {
            // Only an empty key box takes focus, which puts the cursor in a newly added ARC4 row
            // but leaves existing rows alone.
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                ((TextBox)sender).Focus();
            }
        }

        /// <summary>
        /// Invokes when PreviewKeyDown event is invoked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is filtered in PreviewKeyDown because a WPF TextBox does not report it through
            // PreviewTextInput. This handler serves every text field here, including the ARC4 key
            // cells through the style.
            if (e.Key == Key.Space)
            {
                e.Handled = true;//Write handler to avoid usage of spaces
            }
        }
       
        #endregion
    }
}
