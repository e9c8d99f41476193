/*
 * Keeps the Move Up and Move Down entries of a context menu on an RPMDataGrid enabled only when a
 * move is possible, and holds back each click until the menu has closed. The enabled state is
 * worked out when the template is applied and again each time the parent menu opens, so it follows
 * the grid's selection at that moment.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RPM2_View.CustomControl;

namespace RPM2_View.Helper
{
    internal class ContextMenuItem : MenuItem
    {
        public override void OnApplyTemplate()
        {

            var cm = this.Parent as ContextMenu;
            DisablingMenuItem();
            // Subscribing to Opened makes every later opening re-run the check against the current
            // selection.
            cm.Opened += Parent_Opened;

            base.OnApplyTemplate();
        }
        private void Parent_Opened(object sender, System.Windows.RoutedEventArgs e)
        {
            DisablingMenuItem();           
        }

        private void DisablingMenuItem()
        {
            // Only items whose header text is exactly one of these two labels are changed; other
            // items keep their IsEnabled. The state is reset to enabled first so an earlier
            // disable does not carry over.
            if (Header.ToString() == "Move Up" || Header.ToString() == "Move Down")
            {
                this.IsEnabled = true;
                var _objRPMDataGrid = (this.Parent as ContextMenu).PlacementTarget as RPMDataGrid;
                if (_objRPMDataGrid != null)
                {
                    // MoveNext on a fresh enumerator tests for at least one selected item; with no
                    // selection or no data source the item is disabled.
                    if (_objRPMDataGrid.SelectedItems != null && _objRPMDataGrid.SelectedItems.GetEnumerator().MoveNext() && _objRPMDataGrid.DataSource != null)
                    {
                        if (Header.ToString() == "Move Up")
                        {
                            // If the first row of the data source is among the selected rows, Move
                            // Up is disabled; for example, selecting rows 0 and 3 disables it.
                            if ((_objRPMDataGrid.SelectedItems.Cast<object>().Contains(_objRPMDataGrid.DataSource.Cast<object>().ToList()[0])))
                            {
                                IsEnabled = false;
                                return;
                            }
                        }
                        else if (Header.ToString() == "Move Down")
                        {
                            var _objListData = _objRPMDataGrid.DataSource.Cast<object>().ToList();
                            if ((_objRPMDataGrid.SelectedItems.Cast<object>().Contains(_objListData[_objListData.Count - 1])))
                            {
                                IsEnabled = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        IsEnabled = false;
                    }

                }

            }
        }

        /// <summary>
        /// Click is not raised here; the menu is closed first and the click is raised from the
        /// Closed handler.
        /// </summary>
        protected override void OnClick()
        {
            var cm = this.Parent as ContextMenu;
            if (cm != null)
            {
                cm.Closed += OnContextMenuClosed;
                cm.IsOpen = false;
            }
        }

        private void OnContextMenuClosed(object sender, System.Windows.RoutedEventArgs e)
        {
            var cm = this.Parent as ContextMenu;
            if (cm != null)
            {
                // Unsubscribing keeps a later close of the same menu from raising the click again.
                cm.Closed -= OnContextMenuClosed;
            }
            base.OnClick();
        }
    }

}
