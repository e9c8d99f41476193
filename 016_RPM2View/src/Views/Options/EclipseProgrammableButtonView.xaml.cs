/*
 * Code-behind for a programmable button grid that mainly manages keyboard focus. The first time
 * the grid gains focus after the container loses logical focus, it activates and selects the first
 * cell of the first record. Tab and arrow keys go to XamDataGridTabFocus helpers, which start edit
 * mode or move focus into the cell editor. ActiveCellEnable and setGridFocus carry this state
 * between the focus handlers. Loaded finds the view model once, caches the view of the "cvs"
 * CollectionViewSource resource, sets focus and subscribes Closing to deactivation.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    public partial class EclipseProgrammableButtonView : UserControl
    {
        /// <summary>
        /// Allows the next GotFocus to activate the first cell; it is set only when setGridFocus is
        /// 0, and cleared once the cell is activated.
        /// </summary>
        bool ActiveCellEnable = false;
        /// <summary>
        /// Counts GotFocus calls since the container last lost logical focus or had no active cell.
        /// </summary>
        int setGridFocus = 0;
        private EclipseProgrammableButtonViewModel _model;
        /// <summary>
        /// Stays null when the "cvs" resource is missing or is not a CollectionViewSource.
        /// </summary>
        private CollectionView _eclipsePgmBtnList;
        public EclipseProgrammableButtonView()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(EclipseProgrammableButtonView_Loaded);
            grdButtons.EditModeStarted += new EventHandler<EditModeStartedEventArgs>(xamDataGrid1_EditModeStarted);
            grdButtons.PreviewKeyDown += new KeyEventHandler(xamDataGrid1_PreviewKeyDown);
        }      
        private void EclipseProgrammableButtonView_Loaded(object sender, RoutedEventArgs e)
        {
            // Located only when still null, so a second Loaded keeps the same view model instance.
            if (_model == null)
            {
                _model = ViewModelLocator.LocateForView(this) as EclipseProgrammableButtonViewModel;
            }

            CollectionViewSource filterCvs = Resources["cvs"] as CollectionViewSource;
            if (filterCvs != null)
            {
                _eclipsePgmBtnList = filterCvs.View as CollectionView;
            }

            RPMFocusManager.SetFocus();   
            _model.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
        }

        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resetting both values makes the next GotFocus treat focus as freshly entering the
            // grid.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Example: after a focus loss the count is 0, so the flag is set, the first cell is
            // activated, the flag is cleared and the count becomes 1. A later GotFocus sees 1,
            // leaves the flag false, and does not move the user's active cell.
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            // Needs at least one record; with none, nothing is activated but the count still
            // rises.
            if (ActiveCellEnable && grdButtons.Records.Count > 0 && grdButtons.Records[0] != null)
            {
                (grdButtons.Records[0] as DataRecord).Cells[0].IsActive = true;
                (grdButtons.Records[0] as DataRecord).Cells[0].IsSelected = true;
                ActiveCellEnable = false;
            }
            setGridFocus++;

        }
        private void xamDataGrid1_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Once a cell enters edit mode, the helper moves focus onto that cell's editor
            // control.
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);

        }
        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Function to set XamDataGridView first cell in the edit mode with tab key.
            if (e.Key == Key.Tab)
            {
                // Tab is passed to the helper, which puts a cell into edit mode.
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(this.grdButtons, e);
            }
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys only redirect focus when the active cell is being edited with a
                // XamTextEditor.
                if (grdButtons.ActiveCell != null && grdButtons.ActiveCell.IsInEditMode
                    && CellValuePresenter.FromCell(grdButtons.ActiveCell).Editor.GetType() != null && CellValuePresenter.FromCell(grdButtons.ActiveCell).Editor.GetType() == typeof(XamTextEditor))
                {
                    XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(CellValuePresenter.FromCell(grdButtons.ActiveCell).Editor as XamTextEditor);
                }
            }
        }
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (_model == null)
                {
                    // Falls back to the sender when Loaded never stored the view model.
                    _model = sender as EclipseProgrammableButtonViewModel;
                }
                if (_model != null)
                {
                    // Removes the subscription added on Loaded; a new delegate with the same
                    // target and method compares equal.
                    _model.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    _model.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Options, "Eclipse Programmable Button View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void FocusContainer_GotLogicalFocus(object sender, RoutedEventArgs e)
        {
            // With no active cell, the count is reset and the GotFocus logic runs directly. Its
            // arguments are unused, so nulls are passed, and the first cell is activated when a
            // record exists.
            if (grdButtons.ActiveCell == null)
            {
                setGridFocus = 0;
                XamDataGrid_GotFocus(null, null);
            }
        }

    }
}
