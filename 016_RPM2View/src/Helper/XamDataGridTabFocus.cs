/*
 * Helps keyboard navigation in Infragistics XamDataGrid cells. StartCellEditMode takes the grid
 * and the key arguments from a key handler. On Tab without Shift, it moves to the next visible,
 * enabled cell to the right in the same record and starts editing there. It skips two
 * completion-status fields and does nothing when leaving the listed hex fields.
 * FocusXamDataGrid_CellCtrls puts keyboard focus into the control hosted by a cell editor.
 */
using Infragistics.Windows.DataPresenter;
using System;
using System.Linq;
using System.Windows.Input;
using Infragistics.Windows.Editors;
using System.Windows;
using RPM2_Utilities;
using System.Windows.Controls;

namespace RPM2_View.Helper
{
    public class XamDataGridTabFocus
    {
       // For these fields a tab press does not start cell edit mode in the next cell
        static string[] hexFieldNames = new string[] { "GatewayIPAddr", "SystemNACHexBase", "RFSSIDHexBase", "SiteIdHexBase", "FNELIDHexBase" };
        public static void XamDataGrid_StartCellEditMode(XamDataGrid _objXamDataGrid, KeyEventArgs _e)
        {
            var _objDataRecord = _objXamDataGrid.ActiveRecord as DataRecord;
            Cell _objCell = _objXamDataGrid.ActiveCell;

            if(_objDataRecord != null && _objCell != null)
            {
                // Shift is read from the current keyboard state rather than the event. Shift+Tab
                // falls through unhandled, so the grid's default handling runs.
                if (_e.Key == Key.Tab && (System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                {
                    // Nothing happens when the active cell is in the last field or in one of the
                    // hex fields.
                    if (_objCell.Field.Index + 1 < _objDataRecord.FieldLayout.FieldItems.Count && !hexFieldNames.Contains(_objCell.Field.Name))
                    {
                        // Scans fields left to right from the one after the active cell and stops
                        // at the first that qualifies; for example, from index 2 it tries 3, then
                        // 4, and so on.
                        for (int i = _objCell.Field.Index + 1; i < _objDataRecord.FieldLayout.FieldItems.Count; i++)
                        {
                            // A cell qualifies only if its field is visible, it has a realized
                            // presenter that is enabled, and it is not one of the two completion
                            // fields.
                            if (_objDataRecord.FieldLayout.FieldItems[i].Visibility == System.Windows.Visibility.Visible &&
                                CellValuePresenter.FromCell(_objCell.Record.Cells[i]) != null && CellValuePresenter.FromCell(_objCell.Record.Cells[i]).IsEnabled &&
                                string.Compare(_objCell.Record.Cells[i].Field.Name, "InComplete") != 0 && string.Compare(_objCell.Record.Cells[i].Field.Name, "P25TrunkInComplete") != 0)
                            {
                                // The key is marked handled only when a target is found, so at the
                                // end of a record the grid's default Tab behaviour still runs.
                                _e.Handled = true;
                                _objCell.Record.Cells[i].IsActive = true;
                                CellValuePresenter.FromCell(_objCell.Record.Cells[i]).StartEditMode();
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Editor types are checked in order. In a text editor, a combo box inside takes focus
        /// ahead of a text box.
        /// </summary>
        public static void FocusXamDataGrid_CellCtrls(object _parentctrl)
        {
            if (_parentctrl is XamTextEditor)
            {
                XamTextEditor _objtext = _parentctrl as XamTextEditor;
                ComboBox _cmbBox = CommonFunctionalities.FindVisualChild<ComboBox>(_objtext);
                if (_cmbBox != null)
                    _cmbBox.Focus();
                else
                {
                  TextBox _txtBox = CommonFunctionalities.FindVisualChild<TextBox>(_objtext);
                  if (_txtBox != null)
                  {
                      // UpdateLayout before Focus makes sure the text box has been measured and
                      // arranged before it takes focus.
                      _txtBox.UpdateLayout();
                      _txtBox.Focus();
                  }
                }
            }
            else if (_parentctrl is XamCheckEditor)
            {
                CheckBox _chkBox = CommonFunctionalities.FindVisualChild<System.Windows.Controls.CheckBox>(_parentctrl as XamCheckEditor);
                if (_chkBox != null)
                    _chkBox.Focus();
            }
            else if (_parentctrl is XamNumericEditor)
            {
                (_parentctrl as XamNumericEditor).SelectAllBehavior = MaskSelectAllBehavior.SelectAllCharacters;
            }
        }
    }
}
