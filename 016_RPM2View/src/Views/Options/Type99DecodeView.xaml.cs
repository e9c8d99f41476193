/*
 * Code-behind for a grid-based Type 99 decode screen. On load it finds its view model and
 * subscribes to that view model's deactivation; when deactivation happens it unsubscribes,
 * deactivates the view model and clears its DataContext. Grid handlers commit edited cell values
 * at once, except from numeric editors. When focus first enters the grid they activate the first
 * cell, and they pass Tab and arrow keys to XamDataGridTabFocus helpers so keyboard focus reaches
 * the cell's editor. ActiveCellEnable and setGridFocus together decide when the first cell is
 * activated, and they are reset whenever the grid loses logical focus.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Windows;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class Type99DecodeView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// True when the current GotFocus should activate and select the first cell; it is cleared
        /// again right after that is done.
        /// </summary>
        private bool ActiveCellEnable;
        /// <summary>
        /// Counts GotFocus events since the last loss of logical focus; only a count of zero turns
        /// on first-cell activation.
        /// </summary>
        private int setGridFocus;
        /// <summary>
        /// Set in Loaded and used by Closing to unsubscribe and deactivate the same instance.
        /// </summary>
        private Type99DecodeViewModel type99DecodevmLocator;
        /// <summary>
        /// Constructor for Type99DecodeView
        /// </summary>
        public Type99DecodeView()
        {
            InitializeComponent();
          
            this.Loaded += Type99DecodeView_Loaded;
            xamDataGrid1.EditModeStarted += xamDataGrid1_EditModeStarted;
            xamDataGrid1.PreviewKeyDown += xamDataGrid1_PreviewKeyDown;
        }

        /// <summary>
        /// Loaded event to load the view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Type99DecodeView_Loaded(object sender, RoutedEventArgs e)
        {
            RPMFocusManager.SetFocus();

            // The direct cast throws if the locator returns another type; a null result leaves the
            // view without a deactivation handler.
            type99DecodevmLocator = (Type99DecodeViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (type99DecodevmLocator != null)
                type99DecodevmLocator.AttemptingDeactivation += Closing;
        }

        //Clean up the views
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (type99DecodevmLocator != null)
                {
                    // The handler removes itself before doing anything else, so each subscription
                    // runs the cleanup at most once.
                    type99DecodevmLocator.AttemptingDeactivation -= Closing;
                    type99DecodevmLocator.ViewModelDeactivate();
                    // Clearing the DataContext detaches this view's bindings from the deactivated
                    // view model.
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a cleanup failure does not interrupt
                // deactivation.
                Logger.Error(Logger.ScreenType.VIEW, "Type 99 Decode View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Sets field values on CellChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void type99DataGrid1_CellChanged(object sender, Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs e)
        {
            // Numeric editors are skipped, so their values are not written into the record on each
            // change; every other editor's value is written at once.
            if (e.Editor.GetType() != typeof(XamNumericEditor))
            {
                e.Cell.Record.SetCellValue(e.Cell.Field, e.Editor.Value, true);
            }
        }

        /// <summary>
        /// Event fires when the focus is lost from Grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // With both fields reset, the next time focus enters the grid the first cell is
            // activated again.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        /// <summary>
        /// Get the focus for Grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // For example, focus enters the grid: the count is 0, so the flag is set, cell 0 of
            // record 0 is activated and selected, the flag is cleared, and the count becomes 1.
            // Later GotFocus events see a count above 0 and leave the active cell alone.
            if (setGridFocus == 0)
                ActiveCellEnable = true;
            // The first cell is activated only if the grid has at least one record.
            if (ActiveCellEnable == true && xamDataGrid1.Records.Count > 0 && xamDataGrid1.Records[0] != null)
            {
                ((xamDataGrid1.Records[0]) as DataRecord).Cells[0].IsActive = true;
                ((xamDataGrid1.Records[0]) as DataRecord).Cells[0].IsSelected = true;
                ActiveCellEnable = false;
            }

            // The count grows on every GotFocus, including when there are no records to activate.
            setGridFocus++;
        }

        /// <summary>
        /// Event triggers when the data grid enters edit mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xamDataGrid1_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // When a cell starts editing, its editor is passed to the helper so that the editor
            // itself gets keyboard focus.
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        /// <summary>
        /// PreviewKeyDown event for DataGrid control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xamDataGrid1_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Tab)
            {
                // The grid and the key event are both passed, so the helper can start edit mode on
                // the next cell and handle the Tab itself.
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(xamDataGrid1, e);
            }
            // Arrow keys are acted on only while the active cell is in edit mode.
            if (e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right)
            {
                if (xamDataGrid1.ActiveCell != null
                    && xamDataGrid1.ActiveCell.IsInEditMode)
                {
                    // The exact-type comparison matches only XamTextEditor itself, so editors of
                    // any other type are left alone.
                    if (CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor.GetType() != null
                            && CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor.GetType() == typeof(XamTextEditor))
                    {
                        // Focus is moved back into the text editor's control so that the arrow key
                        // acts inside the cell's editor.
                        XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor as XamTextEditor);
                    }
                }
            }
        }
    }
}
