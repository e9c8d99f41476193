/*
 * Moves keyboard focus to a named field on a Caliburn.Micro screen's view: either a plain control
 * on a detail page, or a cell of an Infragistics XamDataGrid that is then put into edit mode. The
 * SetFocus extension picks a FocusBase subclass from the row index, runs its SetFocus at once and
 * keeps the object in a static slot. A later call to the parameterless SetFocus replays it through
 * Focus and empties the slot. Controls are found by name in the logical tree, and the nearest
 * enclosing Expander is opened so the target can take focus. The slot and the static FocusControl
 * are shared by all callers, so a new request replaces any pending one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace RPM2_Utilities
{
    public static class RPMFocusManager
    {
        /// <summary>
        /// Pending focus request. Each SetFocus(screen, ...) call replaces it, and the
        /// parameterless SetFocus consumes it and sets it back to null.
        /// </summary>
        static FocusBase objFB;
        /// <summary>
        /// Sets the focus of the specified column of the current screen.
        /// RowIndex determines whether DetailedPageFocus or GridPageFocus will be excecuted
        /// </summary>
        /// <param name="screen">Current  Screen</param>
        /// <param name="ColumnName">Field Name which has to be focued</param>
        /// <param name="RowIndex">Index of a grid to be selected which has the specified "columnName" to be in edit mode. Specify -1 if there is no grid present on the current screen.</param>
        public static void SetFocus(this Caliburn.Micro.IViewAware screen, string ColumnName, int RowIndex = -1, string GridName = "")
        {
            // Only -1 selects the detail-page path. Any other value, including other negatives, is
            // passed to GridPageFocus as a row index without checks.
            if (RowIndex == -1)
            {
                objFB = new DetailedPageFocus(screen, ColumnName);
            }
            else
            {
                objFB = new GridPageFocus(screen, ColumnName, RowIndex,GridName);
            }
            // Focus is applied right away; objFB is kept so the parameterless overload can apply
            // the same request again.
            objFB.SetFocus();
        }

        /// <summary>
        /// Sets the focus of the specified column of the current screen
        /// RowIndex determines whether DetailedPageFocus or GridPageFocus will be excecuted.
        /// </summary>
        /// <param name="screen">Current Screen</param>
        /// <param name="ColumnName">Field Name which has to be focued</param>
        /// <param name="RowIndex">Index of a grid to be selected which has the specified "columnName" to be in edit mode. Specify -1 if there is no grid present on the current screen.</param>
        public static void SetFocus(this Caliburn.Micro.IViewAware screen, string ColumnName, int RowIndex = -1)
        {
            // An empty grid name makes GridPageFocus look for the grid directly in the view
            // instead of inside a named host element.
            SetFocus(screen, ColumnName, RowIndex, "");
        }

        /// <summary>
        /// Executes the pending "Focus function of GridPageFocus class or DetailedPageFocus class" and clears it.
        /// </summary>
        public static void SetFocus()
        {
            // With nothing pending this does nothing. Clearing the slot after Focus makes a second
            // call a no-op until a new request is made.
            if (objFB != null)
            {
                objFB.Focus();
                objFB = null;
            }
        }
        
        /// <summary>
        /// Mirrors the element last found by DetailedPageFocus.SetFocus and is reset to null when
        /// that request's Focus runs.
        /// </summary>
        public static UIElement FocusControl;

        #region Lightweight Binding Helper

        public static System.Collections.Generic.IEnumerable<T> FindVisualChildren<T>(this DependencyObject depObj) where T : DependencyObject
        {
            // Delegates entirely to CommonFunctionalities.FindVisualChildren.
            return CommonFunctionalities.FindVisualChildren<T>(depObj);
        }

        /// <summary>
        /// This Method gets a UIElement refrence for the specified Fieldname
        /// </summary>
        /// <param name="source">Usercontrol</param>
        /// <param name="name">Field Name</param>
        /// <returns>UIElement</returns>
        public static DependencyObject FindLogicalDescendentByName(
          this DependencyObject source, string name)
        {
            // Depth-first search of the logical tree. Each child is checked by name before its own
            // subtree, and siblings are visited in the order LogicalTreeHelper returns them.
            DependencyObject dependencyObject = null;
            foreach (var child in LogicalTreeHelper.GetChildren(source))
            {
                // LogicalTreeHelper.GetChildren can yield items that are not DependencyObjects,
                // such as plain string content; these are skipped.
                if (child is DependencyObject)
                {
                    if (child is FrameworkElement)
                    {
                        // Names are compared exactly and case-sensitively with string.Equals.
                        if ((child as FrameworkElement).Name.Equals(name))
                        {
                            dependencyObject = (DependencyObject)child;
                        }
                        else
                        {
                            dependencyObject = FindLogicalDescendentByName(child as DependencyObject, name);
                        }
                    }
                    else
                    {
                        dependencyObject = FindLogicalDescendentByName(child as DependencyObject, name);
                    }

                    // The first match ends the whole search. For example, if the first child's
                    // subtree holds a match, the later siblings are never visited.
                    if (dependencyObject != null)
                    {
                        return dependencyObject;
                    }
                }
            }

            // Null here means no element in the tree carries the name.
            return dependencyObject;
        }

        #endregion
    }
    /// <summary>
    /// Holds one focus request. SetFocus locates and focuses the target, and Focus applies the
    /// request again. The helpers walk the visual and logical trees for the subclasses.
    /// </summary>
    internal abstract class FocusBase
    {
        public Caliburn.Micro.IViewAware viewScreen;
        public UIElement FocusControl;
        public int rowIndex;
        public string columnName;
        public string gridName;
        public abstract void SetFocus();
        public abstract void Focus();

        #region Lightweight Binding Helpers
        /// <summary>
        /// Searches the visual tree below parent for an element whose Name equals childName, or
        /// whose convention binding resolves to a source property with that name.
        /// </summary>
        private FrameworkElement FindChild(UIElement parent, string childName)
        {
            parent.Focus();
            //confirm parent and childName are valid.
            if (parent == null || string.IsNullOrWhiteSpace(childName))
                return null;

            FrameworkElement foundChild = null;

            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i) as FrameworkElement;
                if (child != null)
                {
                    var childBinding = GetBindingExpression(child);

                    if (child.Name == childName)
                    {
                        foundChild = child;
                        break;
                    }

                    // Matches by binding path as well: a TextBox named "txt1" whose bound source
                    // property is "Quantity" is found with childName "Quantity".
                    if (childBinding != null && childBinding.ResolvedSourcePropertyName == childName)
                    {
                        foundChild = child;
                        break;
                    }
                    else
                    {
                        //recursively drill down the tree
                        foundChild = FindChild(child, childName);

                        //If the child is found, break so we do not overwrite the found child. 
                        if (foundChild != null)
                        {
                            if (foundChild.Name == childName)
                            {
                                break;
                            }
                            else
                            {
                                var foundBinding = GetBindingExpression(foundChild);
                                if (foundBinding != null && foundBinding.ResolvedSourcePropertyName == childName)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return foundChild;
        }

        /// <summary>
        /// Returns the binding on the property that Caliburn.Micro's convention marks as bindable
        /// for the control's type, or null when there is no such binding.
        /// </summary>
        private BindingExpression GetBindingExpression(FrameworkElement control)
        {
            if (control == null)
                return null;
            BindingExpression bindingExpression = null;
            var elementType = control.GetType();
            // Returns null when no convention is registered for the type, so such controls are
            // matched only by Name.
            var elementConvention = Caliburn.Micro.ConventionManager.GetElementConvention(elementType);

            if (elementConvention != null)
            {
                var bindableProperty = elementConvention.GetBindableProperty(control);
                if (bindableProperty != null)
                {
                    bindingExpression = control.GetBindingExpression(bindableProperty);
                }
            }
            return bindingExpression;
        }

        /// <summary>
        /// Walks upward one parent at a time and returns the nearest ancestor of type T, or null
        /// once the root is passed without a match.
        /// </summary>
        public T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = GetParentObject(child);

            if (parentObject == null) return null;

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return TryFindParent<T>(parentObject);
            }
        }

        /// <summary>
        /// Parent lookup order: content parent for ContentElements, then logical parent, then
        /// visual parent.
        /// </summary>
        public DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null) return null;

            ContentElement contentElement = child as ContentElement;
            if (contentElement != null)
            {
                // ContentElements have no visual parent, so their content parent or
                // FrameworkContentElement.Parent is the only way up.
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null) return parent;

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            FrameworkElement frameworkElement = child as FrameworkElement;
            if (frameworkElement != null)
            {
                // The logical parent is preferred. When it is null, as for many template parts,
                // the method falls through to the visual parent.
                DependencyObject parent = frameworkElement.Parent;
                if (parent != null) return parent;
            }

            return VisualTreeHelper.GetParent(child);
        }

        #endregion
    }
    /// <summary>
    /// Focus request for a detail page, located by control name alone.
    /// </summary>
    internal class DetailedPageFocus : FocusBase
    {
        public DetailedPageFocus(Caliburn.Micro.IViewAware screen, string ColumnName)
        {
            this.viewScreen = screen;
            this.columnName = ColumnName;
        }

        /// <summary>
        /// Applies focus again to the control found by SetFocus, then drops both references so
        /// later calls do nothing.
        /// </summary>
        public override void Focus()
        {
            if (FocusControl != null)
            {
                // The type is recognised by its exact class name, and the first TextBox found
                // inside it receives focus in place of the outer control.
                if (FocusControl.GetType().Name == "HexBase10Control")
                {
                    foreach (System.Windows.Controls.TextBox tbox in FocusControl.FindVisualChildren<System.Windows.Controls.TextBox>())
                    {
                        tbox.Focus();
                        break;
                    }
                }
                else
                {
                    FocusControl.Focus();
                }
                FocusControl = null;
                RPMFocusManager.FocusControl = null;
            }
        }


        public override void SetFocus()
        {
            //If parameters are not passed then no further execution is needed.
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }
            //Finding the usercontrol of current opened page.
            UserControl viewControl = null;
            if (viewScreen != null)
            {
                // The view is first taken as a UserControl. The loop below replaces it with the
                // first UserControl found inside the docking pane.
                viewControl = viewScreen.GetView(null) as UserControl;

                //If the screen is of dock manager then serch for the usercontrol inside it and replace the refrence
                foreach (UserControl uc in (viewScreen.GetView(null) as Infragistics.Windows.DockManager.ContentPane).FindVisualChildren<UserControl>())
                {
                    viewControl = uc;
                    break;
                }
            }

            //Finds the UI element of the field name.
            if (viewControl != null)
            {
                // The name is looked up in the logical tree of the chosen UserControl; the result
                // is null when no element has that name.
                UIElement fieldElement = viewControl.FindLogicalDescendentByName(columnName) as UIElement;
                FocusControl = fieldElement;
                // Stored in both places so the instance's Focus and outside code can reach the
                // same element.
                RPMFocusManager.FocusControl = fieldElement;


                if (FocusControl != null)
                {
                    //Finds the parent Expander 
                    Expander parentExpander = this.TryFindParent<Expander>(FocusControl);
                    if (parentExpander != null)
                    {
                        // UIElement.Focus fails for elements that are not visible, so a collapsed
                        // Expander is opened before the field is focused.
                        parentExpander.IsExpanded = true;
                        parentExpander.Focus();
                    }

                    if (FocusControl.GetType().Name == "HexBase10Control")
                    {
                        foreach (System.Windows.Controls.TextBox tbox in FocusControl.FindVisualChildren<System.Windows.Controls.TextBox>())
                        {
                            tbox.Focus();
                            break;
                        }
                    }
                    else
                    {
                        FocusControl.Focus();
                    }

                }
            }
        }
    }


    /// <summary>
    /// Focus request for a cell in a XamDataGrid. The grid is found by name, and the record is
    /// addressed by index and the cell by field name.
    /// </summary>
    internal class GridPageFocus : FocusBase
    {
        public GridPageFocus(Caliburn.Micro.IViewAware screen, string ColumnName, int RowIndex, string GridName)
        {
            viewScreen = screen;
            columnName = ColumnName;
            rowIndex = RowIndex;
            gridName = GridName;

        }

        public override void SetFocus()
        {
            UserControl viewControl = null;
            if (viewScreen != null)
            {
                viewControl = viewScreen.GetView(null) as UserControl;
            }

            if (viewControl != null)
            {
                Infragistics.Windows.DataPresenter.XamDataGrid objGridControl = null;
                if (string.IsNullOrEmpty(gridName))
                {
                    // The grid must be named "xamDataGrid1". With a grid name, the host is found
                    // first and the grid is searched only inside it, so several grids can share
                    // that name in one view.
                    objGridControl = viewControl.FindLogicalDescendentByName("xamDataGrid1") as Infragistics.Windows.DataPresenter.XamDataGrid;
                }
                else
                {
                    DependencyObject gridHost = viewControl.FindLogicalDescendentByName(gridName);
                    objGridControl = gridHost == null ? null : gridHost.FindLogicalDescendentByName("xamDataGrid1") as Infragistics.Windows.DataPresenter.XamDataGrid;
                }

                if (objGridControl == null)
                {
                    return;
                }

                bool sort = false;
                Infragistics.Windows.DataPresenter.FieldSortDescription sortDesc = null;
                // Sorting is lifted while the row is addressed by index. Only the first sort
                // description is saved, and only that one is added back after edit mode starts.
                if (objGridControl.Records.FieldLayout != null && objGridControl.Records.FieldLayout.SortedFields != null && objGridControl.Records.FieldLayout.SortedFields.Count > 0)
                {
                    sort = true;
                    sortDesc = objGridControl.Records.FieldLayout.SortedFields[0];
                    objGridControl.Records.FieldLayout.SortedFields.Clear();
                }

                // Earlier selections are cleared so that only the target record ends up selected.
                objGridControl.SelectedItems.Records.Clear();

                if (objGridControl.Records.Count > 0)
                {
                    //Find the parent Expander 
                    Expander parentExpander = this.TryFindParent<Expander>(objGridControl);
                    if (parentExpander != null)
                    {
                        parentExpander.IsExpanded = true;
                        parentExpander.Focus();
                    }

                    // rowIndex must lie between 0 and Records.Count - 1 for this indexer.
                    objGridControl.Records[rowIndex].IsSelected = true;
                    objGridControl.BringRecordIntoView(objGridControl.Records[rowIndex]);

                    // The record is cast to DataRecord, and its Cells are indexed by field name,
                    // so columnName must be a field of the grid's layout.
                    Infragistics.Windows.DataPresenter.DataRecord objRecord = objGridControl.Records[rowIndex] as Infragistics.Windows.DataPresenter.DataRecord;
                    objGridControl.BringCellIntoView(objRecord.Cells[columnName]);
                    // The active cell is the one that StartEditMode opens for editing.
                    objRecord.Cells[columnName].IsActive = true;

                    objGridControl.ExecuteCommand(Infragistics.Windows.DataPresenter.DataPresenterCommands.StartEditMode);

                    if (sort)
                    {
                        objGridControl.Records.FieldLayout.SortedFields.Add(sortDesc);
                    }
                }

                // The grid itself is stored as the focus target, even when it had no records.
                FocusControl = objGridControl;

            }
        }

        /// <summary>
        /// Replays the whole search, select and edit sequence; FocusControl is not reused.
        /// </summary>
        public override void Focus()
        {
            SetFocus();
        }
    }
}
