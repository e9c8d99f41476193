/*
 * Code-behind for a switches screen with two grids, xamDataGrid1 and xamDataGrid3, which share one
 * edit-mode handler and one key handler. On load it binds to the view model and hooks Closing to
 * its deactivation. Two fields form a focus latch: losing logical focus resets it, and the next
 * GotFocus activates and selects the first cell of the focused grid. Tab and arrow keys are passed
 * to XamDataGridTabFocus helpers along with the grid or editor involved.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.Helpers;
using RPM2_View.Helper;
using Infragistics.Windows.Editors;


namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ProgrammableSwitchesView.xaml
    /// </summary>
    public partial class ProgrammableSwitchesView : UserControl
    {
        /// <summary>
        /// Armed only while setGridFocus is 0, and cleared once the first cell has been activated.
        /// </summary>
        private bool ActiveCellEnable;
        /// <summary>
        /// Counts GotFocus calls since the last loss of logical focus; only its zero state arms
        /// ActiveCellEnable.
        /// </summary>
        int setGridFocus;
        
        ProgrammableSwitchesViewModel prgSwitchViewModel;
               
        /// <summary>
        /// Programmable Switches view constructor
        /// </summary>
        public ProgrammableSwitchesView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ProgrammableSwitchesView_Loaded);
            xamDataGrid1.EditModeStarted += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeStartedEventArgs>(xamDataGrid1_EditModeStarted);
            xamDataGrid1.PreviewKeyDown += new KeyEventHandler(xamDataGrid1_PreviewKeyDown);

            // xamDataGrid3 reuses xamDataGrid1's handlers, which act on the sender or the event's
            // editor, so both grids behave the same.
            xamDataGrid3.EditModeStarted += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeStartedEventArgs>(xamDataGrid1_EditModeStarted);
            xamDataGrid3.PreviewKeyDown += new KeyEventHandler(xamDataGrid1_PreviewKeyDown);
            
        }

        /// <summary>
        /// programmable switches loaded event
        /// </summary>
        private void ProgrammableSwitchesView_Loaded(object sender, RoutedEventArgs e)
        {
            prgSwitchViewModel = ViewModelLocator.LocateForView(this) as ProgrammableSwitchesViewModel;
            prgSwitchViewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
        }

        /// <summary>
        /// Screen closing event
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // If Loaded never set the field, the event sender is used instead when it is a
                // ProgrammableSwitchesViewModel.
                if (prgSwitchViewModel == null)
                    prgSwitchViewModel = sender as ProgrammableSwitchesViewModel;

                if (prgSwitchViewModel != null)
                {
                    prgSwitchViewModel.AttemptingDeactivation -= Closing;
                    prgSwitchViewModel.ViewModelDeactivate();

                    this.DataContext = null;
                }
            }
            catch(Exception ex)
            {
                // Logged and not rethrown, so a failed teardown leaves the DataContext as it was.
                Logger.Error(Logger.ScreenType.PRGCALLOPT, "Programmable Switches View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Grid focus lost event
        /// </summary>
        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resets the latch, so the next GotFocus on either grid may activate its first cell
            // again.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        /// <summary>
        ///  set focus if lost comes after null set of the touch panel type interchange
        /// </summary>
        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            FocuseGridCell(xamDataGrid1);
        }

        /// <summary>
        ///  set focus if lost comes after null set of the touch panel type interchange
        /// </summary>
        private void xamDataGrid3_GotFocus(object sender, RoutedEventArgs e)
        {
            FocuseGridCell(xamDataGrid3);
        }

        /// <summary>
        ///  set focus if lost
        /// </summary>
        private void FocuseGridCell(Infragistics.Windows.DataPresenter.XamDataGrid xamDataGrid)
        {
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }

            // After a focus loss the counter is 0, so the first GotFocus arms the flag, activates
            // and selects cell 0 of record 0, disarms the flag and sets the counter to 1; a second
            // GotFocus leaves the active cell alone. With no records the flag stays armed, so a
            // later GotFocus retries once records exist.
            if (ActiveCellEnable == true && xamDataGrid.Records.Count > 0 && xamDataGrid.Records[0] != null)
            {
                ((DataRecord)xamDataGrid.Records[0]).Cells[0].IsActive = true;
                ((DataRecord)xamDataGrid.Records[0]).Cells[0].IsSelected = true;
                ActiveCellEnable = false;
            }
            setGridFocus = setGridFocus + 1;
        }

        /// <summary>
        /// Focus XamDataGrid EditMode cell controls
        /// </summary>
        private void xamDataGrid1_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);                                  
        }

        /// <summary>
        /// To move the cell editor with sorrounding keys it starts edit mode if disabled.
        /// </summary>
        /// <param name="sender">XamDataGrid</param>
        /// <param name="e">Key arg</param>
        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab passes the grid and key args to the shared helper, whatever cell is active.
            if (e.Key == Key.Tab)
            {
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(sender as XamDataGrid, e);
            }

            // Arrow keys reach the helper only while the active cell is in edit mode with an
            // editor whose exact type is XamTextEditor; subclasses fail the GetType comparison.
            if ((e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right) &&
                ((sender as XamDataGrid).ActiveCell != null && (sender as XamDataGrid).ActiveCell.IsInEditMode) &&
                ((CellValuePresenter.FromCell((sender as XamDataGrid).ActiveCell) as ValuePresenter).Editor).GetType() == typeof(XamTextEditor))
            {
                XamDataGridTabFocus.FocusXamDataGrid_CellCtrls((CellValuePresenter.FromCell((sender as XamDataGrid).ActiveCell) as ValuePresenter).Editor as XamTextEditor);
            }
        }
        
    }
}
