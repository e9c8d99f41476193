/*
 * Code-behind for a voice annunciation options screen. The constructor wires the grid's focus,
 * edit-mode and key handlers, and Loaded sets the translated error text and subscribes Closing to
 * the view model's deactivation. The setGridFocus and ActiveCellEnable fields work together so
 * that the grid activates and selects its first cell on a focus that comes before other grid focus
 * in the same round, where a round ends when the container loses logical focus. Browse opens a
 * file dialog and hands the view model an uppercased .VAC path. Closing unsubscribes, deactivates
 * the view model and clears the DataContext.
 */
#region

using System;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using System.Windows.Input;
using RPM2_View.Helper;
using RPM2_Utilities;
using RPM2_ViewModel;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    ///     Interaction logic for VoiceAnnunciationView.xaml
    /// </summary>
    public partial class VoiceAnnunciationView
    {
        #region Datamembers
        /// <summary>
        /// True while the grid may still select its first cell on focus; cleared once a cell has
        /// been selected or when the container loses logical focus.
        /// </summary>
        private bool ActiveCellEnable;
        /// <summary>
        /// Counts grid GotFocus events since the container last lost logical focus; zero means the
        /// grid has not been focused yet in this round.
        /// </summary>
        private int setGridFocus;
        VoiceAnnunciationViewModel voiceAnnunciationVMLocator;
        #endregion

        #region Constructor

        /// <summary>
        ///     Initialise the VoiceAnnunciationView control
        /// </summary>
        public VoiceAnnunciationView()
        {
            InitializeComponent();
            Loaded += VoiceAnnunciationView_Loaded;
            xamDataGrid1.GotFocus += XamDataGrid_GotFocus;
            xamDataGrid1.EditModeStarted += xamDataGrid1_EditModeStarted;
            xamDataGrid1.PreviewKeyDown += xamDataGrid1_PreviewKeyDown;
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Ons the Loaded event.
        /// </summary>
        private void VoiceAnnunciationView_Loaded(object sender, RoutedEventArgs e)
        {
            RPMFocusManager.SetFocus();
            // Invoked directly with null arguments, which the handler does not read, so the first
            // cell is armed for selection on the first grid focus after load.
            FocusContainer_GotLogicalFocus(null, null);
            txtError.Text = RPM2_Utilities.Translator.Translate.Translate("ErrAudFile").ToString();
            txtError.ToolTip = RPM2_Utilities.Translator.Translate.Translate("ErrAudFile").ToString();
            // Kept in a field so that Closing later unsubscribes from the same instance it
            // subscribed to here.
            voiceAnnunciationVMLocator = ViewModelLocator.LocateForView(this) as VoiceAnnunciationViewModel;
            if (voiceAnnunciationVMLocator != null)
            {
                voiceAnnunciationVMLocator.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        ///     Browse Button Click Event
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">Click on Browse Event</param>
        private void BrowseClick(object sender, RoutedEventArgs e)
        {
            //Create the Dialog for browsing the VAC files.
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Select Config file (*.VAC)|*.VAC";
            openFileDialog.RestoreDirectory = true;
            // The dialog opens in the view model's default path; RestoreDirectory puts the working
            // directory back after the dialog closes.
            openFileDialog.InitialDirectory = (ViewModelLocator.LocateForView(this) as VoiceAnnunciationViewModel).DefaultPath;
            openFileDialog.DefaultExt = ".VAC";
            openFileDialog.CheckPathExists = true;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The selected file is rebuilt from its folder and its uppercased base name with
                // ".VAC" appended, so C:\Data\bell.vac is passed on as C:\Data\BELL.VAC.
                string fileName = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                fileName = fileName.ToUpper();
                string filePath = Path.GetDirectoryName(openFileDialog.FileName) + "\\" + fileName + ".VAC";
                (ViewModelLocator.LocateForView(this) as VoiceAnnunciationViewModel).LoadVACData(filePath);
            }
            // The dialog is disposed whether or not the user confirmed a file.
            openFileDialog.Dispose();
        }
        /// <summary>
        /// Event for key press in textbox. Blocks the space key in the text box.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        private void FocusContainer_GotLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Arms the first-cell selection only while the grid has not yet been focused in this
            // round.
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
        }
        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resetting both fields means the next time the container gains focus, the first cell
            // is selected again.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }
        /// <summary>
        /// Ons got focus setting the first cell to select.
        /// </summary>
        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            // If there are no records, ActiveCellEnable stays true, so a later focus can still
            // select the first cell once records exist.
            if (ActiveCellEnable && xamDataGrid1.Records.Count > 0)
            {
                if (xamDataGrid1.Records[0] != null)
                {
                    (xamDataGrid1.Records[0] as DataRecord).Cells[0].IsActive = true;
                    (xamDataGrid1.Records[0] as DataRecord).Cells[0].IsSelected = true;
                    ActiveCellEnable = false;
                }
            }
            // Incremented on every grid focus, so after the first one the check above no longer
            // re-arms selection.
            setGridFocus++;
        }

        /// <summary>
        /// Focusing the expander moves focus into the grid only before the grid has been focused in
        /// this round; later expander focus is left alone.
        /// </summary>
        private void OptionViewExpander1_GotFocus(object sender, RoutedEventArgs e)
        {
            if (setGridFocus == 0)
            {
                this.xamDataGrid1.Focus();
            }
        }

        /// <summary>
        ///Handle the events whenever the EditMode gets started for the XamDataGrid.
        /// </summary>      
        private void xamDataGrid1_EditModeStarted(object sender, Infragistics.Windows.DataPresenter.Events.EditModeStartedEventArgs e)
        {
            // Passes the editor that has just entered edit mode to the shared helper so its inner
            // control receives focus.
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }
        /// <summary>
        /// Handles the key presses in the grid.
        /// </summary>
        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // Tab is handed to the helper, which receives the key event and puts the next cell
                // into edit mode.
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(sender as XamDataGrid, e);
            }
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys are acted on only while the active cell is in edit mode; the helper
                // is then called again for a XamTextEditor so it keeps focus.
                if ((sender as XamDataGrid).ActiveCell != null && (sender as XamDataGrid).ActiveCell.IsInEditMode)
                {
                    if ((((CellValuePresenter.FromCell((sender as XamDataGrid).ActiveCell) as ValuePresenter).Editor)).GetType() != null)
                    {
                        if ((((CellValuePresenter.FromCell((sender as XamDataGrid).ActiveCell) as ValuePresenter).Editor)).GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                        {
                            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(((((CellValuePresenter.FromCell((sender as XamDataGrid).ActiveCell) as ValuePresenter).Editor) as Infragistics.Windows.Editors.XamTextEditor)));
                        }
                    }
                }
            }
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
                if (voiceAnnunciationVMLocator != null)
                {
                    voiceAnnunciationVMLocator.AttemptingDeactivation -= Closing;
                    voiceAnnunciationVMLocator.ViewModelDeactivate();
                    // DataContext is cleared only when the view model was found at load time.
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Failures during deactivation are logged against the Options screen rather than
                // propagated to the caller.
                Logger.Error(Logger.ScreenType.Options, "Voice Annunciation View", ex.Message, ex.StackTrace);
            }
        }

        #endregion
    }
}
