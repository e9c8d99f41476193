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
    /// Interaction logic for AgencyDataOptionsIPView.xaml
    /// </summary>
    public partial class AgencyDataOptionsIPView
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
        /// <summary>
        /// Edit start and arrow/tab key handling are wired in code; GotFocus is wired in the
        /// markup.
        /// </summary>
        public AgencyDataOptionsIPView()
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
            // Only the first GotFocus after a focus loss activates the first cell; GotFocus also
            // bubbles up from cell editors, and without the counter every inner focus change would
            // jump back to the first cell.
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            if (ActiveCellEnable == true)
            {
                if (xamDataGrid1.Records.Count > 0)
                {
                    // The first cell must be a Cell inside a DataRecord; any other record type
                    // makes the cast null and throws.
                    if (xamDataGrid1.Records[0] != null)
                    {
                        ((xamDataGrid1.Records[0] as DataRecord).Cells[0] as Cell).IsActive = true;
                        // Edit mode starts right away so tabbing into the grid lands in an
                        // editable text box.
                        this.xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);


                        // The editor is taken to be either a XamTextEditor or a XamMaskedEditor;
                        // its selection length is set to 0 so the existing text is not all
                        // highlighted.
                        if ((CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor).GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                        {
                            (CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor as XamTextEditor).SelectionLength = 0;
                        }
                        else
                        {
                            (CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor as XamMaskedEditor).SelectionLength = 0;
                        }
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
            XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(e.Editor);
        }

        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // Tab is handed to the shared helper, which moves focus to the next cell and puts
                // it in edit mode.
                XamDataGridTabFocus.XamDataGrid_StartCellEditMode(xamDataGrid1, e);
            }

            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Arrow keys re-focus the editor's inner controls only while a text editor cell is
                // being edited; masked editors are left as they are.
                if (xamDataGrid1.ActiveCell != null && xamDataGrid1.ActiveCell.IsInEditMode == true && CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor.GetType() != null && (CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor).GetType() == typeof(Infragistics.Windows.Editors.XamTextEditor))
                {
                    XamDataGridTabFocus.FocusXamDataGrid_CellCtrls(CellValuePresenter.FromCell(xamDataGrid1.ActiveCell).Editor as XamTextEditor);
                }
            }
        }

        #endregion

    }
}
