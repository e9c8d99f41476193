/*
 * Code-behind for an options screen built around a data grid. On load it locates its view model
 * and hooks that view model's deactivation so the grid and data context can be torn down.
 * ActiveCellEnable and setGridFocus together make the grid activate and select the first cell of
 * the first record only on the first GotFocus after the focus container loses logical focus. Tab,
 * arrow keys and the start of edit mode pass control to the XamDataGridTabFocus helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// ProgrammableMenusOptionsView
    /// </summary>
    public partial class ProgrammableMenusOptionsView : UserControl
    {
        /// <summary>
        /// Set on the first focus arrival to allow activating the first cell. It is cleared once
        /// that cell is activated and again when focus leaves.
        /// </summary>
        private bool ActiveCellEnable;
        /// <summary>
        /// Counts GotFocus events since focus last left the container; zero means the next arrival
        /// is the first one.
        /// </summary>
        private int setGridFocus;
        private ProgrammableMenusOptionsViewModel menuVM;

        public ProgrammableMenusOptionsView()
        {
            InitializeComponent();
            this.Loaded += ProgrammableMenusOptionsView_Loaded;
            ProgrammableMenusGrid.GotFocus += ProgrammableMenusGrid_GotFocus;
            ProgrammableMenusGrid.EditModeStarted += ProgrammableMenusGrid_EditModeStarted;
            ProgrammableMenusGrid.PreviewKeyDown += ProgrammableMenusGrid_PreviewKeyDown;
        }

        private void ProgrammableMenusOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            RPMFocusManager.SetFocus();
            menuVM = (ProgrammableMenusOptionsViewModel)ViewModelLocator.LocateForView(this);
            // If no view model is found, Closing is never subscribed, so this view does no
            // teardown.
            if (menuVM != null)
            {
                menuVM.AttemptingDeactivation += Closing;
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Does nothing if load found no view model.
            if (menuVM != null)
            {
                menuVM.AttemptingDeactivation -= Closing;
                menuVM.ViewModelDeactivate();
                // This runs outside the try block, so an exception here is not logged by the catch
                // below.
                this.DataContext = null;
                try
                {
                    ProgrammableMenusGrid.DataSource = null;
                    if (grdProgrammableMenusOptions.Children.Contains(ProgrammableMenusGrid))
                    {
                        grdProgrammableMenusOptions.UnregisterName("ProgrammableMenusGrid");
                        grdProgrammableMenusOptions.Children.Remove(ProgrammableMenusGrid);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(Logger.ScreenType.View, "Programmable Menu Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
                }
            }
        }

        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resetting both fields makes the next grid focus activate the first cell again.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        private void ProgrammableMenusGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            // Trace: after focus leaves, the count is 0. The first GotFocus sets the flag,
            // activates and selects cell 0 of record 0, clears the flag and moves the count to 1.
            // Later GotFocus events see a count above zero and leave the active cell alone.
            if (ActiveCellEnable && ProgrammableMenusGrid.Records.Count > 0 && ProgrammableMenusGrid.Records[0] != null)
            {
                (ProgrammableMenusGrid.Records[0] as DataRecord).Cells[0].IsActive = true;
                (ProgrammableMenusGrid.Records[0] as DataRecord).Cells[0].IsSelected = true;
                ActiveCellEnable = false;
            }
            setGridFocus++;
        }

        private void ProgrammableMenusGrid_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        private void ProgrammableMenusGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(ProgrammableMenusGrid, e);
            }
            // Arrow keys are handed on only when the active cell is being edited.
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                Cell activeCell = ProgrammableMenusGrid.ActiveCell;
                if (activeCell != null && activeCell.IsInEditMode)
                {
                    ValueEditor editor = CellValuePresenter.FromCell(activeCell).Editor;
                    // Exact type comparison, so editors derived from XamTextEditor are not
                    // matched.
                    if (editor.GetType() == typeof(XamTextEditor))
                    {
                        XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(editor as XamTextEditor);
                    }
                }
            }
        }
    }
}
