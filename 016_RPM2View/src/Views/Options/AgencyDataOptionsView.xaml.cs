#region Using directives

using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_View.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for AgencyDataOptionsView.xaml
    /// </summary>
    public partial class AgencyDataOptionsView
    {
        #region Constructor(s)
        /// <summary>
        /// Gets or sets a value indicating whether active cell is enable or not?
        /// </summary>
        bool ActiveCellEnable = false;

        /// <summary>
        /// Gets or sets a value indicating that the set grid focus.
        /// </summary>
        int setGridFocus = 0;
        public AgencyDataOptionsView()
        {
            InitializeComponent();

            xamDataGrid1.EditModeStarted += xamDataGrid1_EditModeStarted;
            xamDataGrid1.PreviewKeyDown += xamDataGrid1_PreviewKeyDown;
        }
        #endregion

        #region Event(s)

        /// <summary>
        /// FocusContainer_LostLogicalFocus.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resetting the counter re-arms the first-cell activation for the next time focus
            // enters the grid.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }

        /// <summary>
        /// Required so that when tab key is pressed, we dont lose focus and cycle the tab order properly
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only the first GotFocus after a focus loss acts; later bubbled GotFocus events from
            // inside the grid pass through so the user's active cell is kept.
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            if (ActiveCellEnable == true)
            {
                if (xamDataGrid1.Records.Count > 0)
                {
                    // Unlike the IP view, the first cell is only activated and selected, and edit
                    // mode is not started.
                    if (xamDataGrid1.Records[0] != null)
                    {
                        ((xamDataGrid1.Records[0] as DataRecord).Cells[0] as Cell).IsActive = true;
                        ((xamDataGrid1.Records[0] as DataRecord).Cells[0] as Cell).IsSelected = true;
                        ActiveCellEnable = false;
                    }
                }
            }
            // Counts focus arrivals since the last logical focus loss; the activation above runs
            // only while this is 0.
            setGridFocus++;
        }

        /// <summary>
        /// Sets the Text box selection length to zero.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e</param>
        private void xamDataGrid1_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            // Every cell edit goes through the shared helper so the editor's text is not left
            // fully selected.
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // Tab is handed to the shared helper, which moves focus to the next cell and
                // starts edit mode there.
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(xamDataGrid1, e);
            }

            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys re-focus the inner text box only while a XamTextEditor cell is in
                // edit mode; other editors keep the grid's own arrow handling.
                if (xamDataGrid1.ActiveCell != null && xamDataGrid1.ActiveCell.IsInEditMode == true && CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor.GetType() != null && (CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor).GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                {
                    XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor as XamTextEditor);
                }
            }
        }

        #endregion
    }
}
