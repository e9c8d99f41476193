/*
 * Code-behind for an options view built around the grdMobButtons Infragistics XamDataGrid, adding
 * keyboard and focus handling. Tab keys and edit-mode starts are routed to XamDataGridTabFocus
 * helpers so the cell editor takes focus, and arrow keys do the same for an active text editor in
 * edit mode. ActiveCellEnable and setGridFocus together make the first cell of the first record
 * active and selected only on the first GotFocus after a reset. Loading resolves the
 * Caliburn.Micro view model once and hooks AttemptingDeactivation; Closing unhooks it, deactivates
 * the model and clears DataContext.
 */
namespace RPM2_View.Views.Options
{
    using Infragistics.Windows.Editors;
    using RPM2_Utilities;
    using RPM2_View.Helper;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    public partial class EclipseProgrammableMobileButtonView : System.Windows.Controls.UserControl
    {
        #region Private Members

        /// <summary>
        /// Set by XamDataGrid_GotFocus when the counter is zero, and cleared again once the first
        /// cell has been activated.
        /// </summary>
        private bool ActiveCellEnable = false;

        /// <summary>
        /// Counts GotFocus calls since the last reset; only the value 0 arms ActiveCellEnable.
        /// </summary>
        private int setGridFocus = 0;

        /// <summary>
        /// Resolved on the first load and reused after that; Closing can also take it from the
        /// event sender.
        /// </summary>
        private RPM2_ViewModel.EclipseProgrammableMobileButtonViewModel _model;

        /// <summary>
        /// Holds the view of the "cvs" CollectionViewSource resource when that resource exists,
        /// otherwise it stays null.
        /// </summary>
        private System.Windows.Data.CollectionView _eclipsePgmBtnList = null;

        #endregion

        #region "Constructor"

        public EclipseProgrammableMobileButtonView()
        {
            InitializeComponent();
            this.Loaded += EclipseProgrammableMobileButtonView_Loaded;
            grdMobButtons.EditModeStarted += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeStartedEventArgs>(GrdMobButtons_EditModeStarted);
            grdMobButtons.PreviewKeyDown += new KeyEventHandler(GrdMobButtons_PreviewKeyDown);
        }

        #endregion

        #region Event Handler

        private void GrdMobButtons_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is passed to the helper together with the event args; the key is not marked
            // handled here.
            if (e.Key == Key.Tab)
            {
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(grdMobButtons, e);
            }

            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys only matter while the active cell is being edited; with no active
                // cell, or outside edit mode, nothing happens.
                if (grdMobButtons.ActiveCell != null && grdMobButtons.ActiveCell.IsInEditMode)
                {
                    var editor = Infragistics.Windows.DataPresenter.CellValuePresenter.FromCell(grdMobButtons.ActiveCell).Editor;
                    // Only an exact XamTextEditor type matches, so subclasses of it fall through.
                    if (editor.GetType() != null && editor.GetType() == typeof(XamTextEditor))
                    {
                        var textEditor = Infragistics.Windows.DataPresenter.CellValuePresenter.FromCell(grdMobButtons.ActiveCell).Editor as XamTextEditor;
                        XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(textEditor);
                    }
                }
            }
        }

        private void GrdMobButtons_EditModeStarted(object sender, Infragistics.Windows.DataPresenter.Events.EditModeStartedEventArgs e)
        {
            // Each time a cell enters edit mode, focus is pushed into its editor control.
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        private void EclipseProgrammableMobileButtonView_Loaded(object sender, RoutedEventArgs e)
        {
            if (null == _model)
            {
                _model = (RPM2_ViewModel.EclipseProgrammableMobileButtonViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            }

            CollectionViewSource view = this.Resources["cvs"] as CollectionViewSource;
            if (view != null)
            {
                _eclipsePgmBtnList = view.View as CollectionView;
            }

            RPM2_Utilities.RPMFocusManager.SetFocus();
            _model.AttemptingDeactivation += new EventHandler<Caliburn.Micro.DeactivationEventArgs>(Closing);
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            if (null == _model)
            {
                // If Loaded never ran, the sender is tried as the model so the handler can still
                // detach and deactivate it.
                _model = sender as RPM2_ViewModel.EclipseProgrammableMobileButtonViewModel;
            }
            if (null != _model)
            {
                // A new delegate over the same method and target compares equal, so this removes
                // the handler added at load.
                _model.AttemptingDeactivation -= new EventHandler<Caliburn.Micro.DeactivationEventArgs>(Closing);
                _model.ViewModelDeactivate();
                this.DataContext = null;
            }
        }

        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the container resets both values, so the next entry into the grid re-arms
            // first-cell activation.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Example: after a reset setGridFocus is 0, so the flag is set, record 0's first cell
            // becomes active and selected, and the counter moves to 1; later calls see 1, 2 and so
            // on and leave the active cell alone.
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            // An empty grid skips activation, and only the counter is incremented.
            if (ActiveCellEnable && grdMobButtons.Records.Count > 0 && grdMobButtons.Records[0] != null)
            {
                (grdMobButtons.Records[0] as Infragistics.Windows.DataPresenter.DataRecord).Cells[0].IsActive = true;
                (grdMobButtons.Records[0] as Infragistics.Windows.DataPresenter.DataRecord).Cells[0].IsSelected = true;
                ActiveCellEnable = false;
            }
            setGridFocus++;
        }

        private void FocusContainer_GotLogicalFocus(object sender, RoutedEventArgs e)
        {
            if (grdMobButtons.ActiveCell == null)
            {
                // With no active cell, the counter is reset and the GotFocus logic runs directly;
                // its null arguments are never read.
                setGridFocus = 0;
                XamDataGrid_GotFocus(null, null);
            }
        }

        #endregion
    }
}
