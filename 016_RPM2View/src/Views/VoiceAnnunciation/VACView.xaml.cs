using Caliburn.Micro;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_View.Helper;
using RPM2_View.Localization;
using RPM2_ViewModel;
using VoiceAnnunciationUtilities;

namespace RPM2_View.Views.VoiceAnnunciation
{
    /// <summary>
    /// The VAC view for Create and edit VAC's , viewing audio files
    /// </summary>
    public partial class VACView : UserControl
    {
        /// <summary>
        /// This event is static, so its handlers are not tied to a VACView instance. They stay
        /// attached until removed.
        /// </summary>
        public static event EventHandler UpdateRecentDataInUI; 
        VACViewModel vacModelInstance = null;
       
        public VACView()
        {
            InitializeComponent();
            this.Loaded += VACView_Loaded;

            // PreviewKeyDown tunnels, so Delete is seen before the data grid handles it.
            AudioFilesDataGrid.PreviewKeyDown += AudioFilesDataGrid_PreviewKeyDown;

        }

        private void AudioFilesDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Delete removes audio files only when no cell is being edited. During editing the
                // key goes to the editor. Handled stops the grid's own processing.
                if (AudioFilesDataGrid.ActiveCell == null || !AudioFilesDataGrid.ActiveCell.IsInEditMode)
                {
                    e.Handled = true;
                    vacModelInstance.DeleteAudioFiles();
                }
            }
        }

        /// <summary>
        /// This is called when the VACView page is loaded. Binds the VACViewModel instance to VACView.
        /// </summary>
        private void VACView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is resolved only once. Later Loaded events skip this block, so
            // handlers are attached a single time.
            if (vacModelInstance == null)
            {
                vacModelInstance = (VACViewModel)ViewModelLocator.LocateForView(this);
                // The current VACFile is pushed immediately, so subscribers see the present state
                // before any change.
                this.UpdateRecentDataForUI(vacModelInstance.VACFile, null);
                this.vacModelInstance.UpdateRecentData += UpdateRecentDataForUI;
                CreateGroup.Focus();
                 vacModelInstance.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        /// Clicking a record that is already selected clears both selection and activation.
        /// Unselected records fall through to the grid's default selection.
        /// </summary>
        private void Record_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //This is required because the default select-behaviour of keyboard and mouse events are different.In case of mouse event, after selecting a record record becomes active and selected.
            //In case of keyboard events, record becomes activated and not selected. So we need to uncheck the 'selected' property after every mouse button down event.
            
            if ((sender as Infragistics.Windows.DataPresenter.DataRecordPresenter).IsSelected == true)
            {
                (sender as Infragistics.Windows.DataPresenter.DataRecordPresenter).IsSelected = false;
                (sender as Infragistics.Windows.DataPresenter.DataRecordPresenter).IsActive = false;
                e.Handled = true;
            }
        }

        //Fire this event, if ever Recently selected VAC changes
        private void UpdateRecentDataForUI(object sender, EventArgs e)
        {
            // With no subscribers nothing is raised. The sender is passed on, and the event args
            // are replaced with null.
            if (UpdateRecentDataInUI != null)
            {
                UpdateRecentDataInUI(sender, null);
            }
        }

        /// <summary>
        /// Unlike the zone views, the grid stays in the tree. Only the view model is deactivated
        /// and the DataContext cleared. Exceptions are logged and swallowed.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vacModelInstance != null)
                {
                    vacModelInstance.ViewModelDeactivate();

                }

                this.DataContext = null;

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.DPDMAindow, "VAC View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
