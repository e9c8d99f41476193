/*
 * Code-behind for a user alias list detail page. On load it finds its view model and hooks that
 * view model's deactivation event. It clears any earlier selection, picks the focused control, and
 * can swap the create combo box's source for a sorted list. Edits to a UnitId cell refresh unit id
 * info on the rows. On deactivation it unhooks itself, detaches the grid from its data and the
 * layout, and drops the data context.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using static RPM2_Utilities.Logger;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for UserAliasListDetailedPageView.xaml
    /// </summary>
    public partial class UserAliasListDetailedPageView : UserControl
    {
        /// <summary>
        /// Set only in the Loaded handler, so it stays null if the page closes before loading or
        /// the located view model is another type.
        /// </summary>
        UserAliasListDetailedPageViewModel vm;
        #region Initializations

        public UserAliasListDetailedPageView()
        {
            InitializeComponent();
            
            //UnitId Column is Hidden because it will be used for newly added collection
            if (grdAliasCollection.FieldCollection.Count > 0)
            {
                grdAliasCollection.FieldCollection[0].Visibility = Visibility.Hidden;
            }

            this.Loaded += UserAliasListDetailedPageView_Loaded;

            // Edits in the inner data grid reach xamDataGrid1_CellUpdated through this
            // subscription.
            grdAliasCollection.xamDataGrid1.CellUpdated += xamDataGrid1_CellUpdated;

        }
        #endregion

        #region Events

        private void UserAliasListDetailedPageView_Loaded(object sender, RoutedEventArgs e)
        {

            vm = ViewModelLocator.LocateForView(this) as UserAliasListDetailedPageViewModel;
            if (vm != null)
            {
                // Paired with the unsubscribe in Closing, so that handler can detach itself.
                vm.AttemptingDeactivation += Closing;

                if (vm.SelectedUserAliasList != null && vm.SelectedUserAliasList.SelectedAliasCollection != null && vm.SelectedUserAliasList.SelectedAliasCollection.Count > 0)
                {
                    // Drops rows left selected from an earlier visit, so the page opens with
                    // nothing selected.
                    vm.SelectedUserAliasList.SelectedAliasCollection.Clear();
                }
                Setname.Focus();
                // Both calls run on a non-global page, so the combo box's focus replaces the name
                // box's.
                if (!vm.IsPageGlobal)
                {
                    cmbCreateUserAliasList.Visibility = Visibility.Visible;
                    cmbCreateUserAliasList.Focus();
                }
                else
                {
                    cmbCreateUserAliasList.Visibility = Visibility.Hidden;
                }


                // The sort runs only when the combo box holds exactly one item and there are
                // global aliases to list. The LINQ query is deferred, so it is evaluated when the
                // view enumerates it.
                if (cmbCreateUserAliasList.Items.Count.Equals(1) && vm.SelectedUserAliasList != null && vm.SelectedUserAliasList.GlobalSetsObj.GlobalUserAliasForDisplay != null && vm.SelectedUserAliasList.GlobalSetsObj.GlobalUserAliasForDisplay.Count > 0)
                {
                    //Sorting in Alpha numeric
                    var sortedlist = from v in vm.SelectedUserAliasList.GlobalSetsObj.GlobalUserAliasForDisplay orderby Helper.AlphaNumericSort.Compare(((AliasList)v).Name) select v;
                    //To Update the Sorted List in the Data Source
                    ((CollectionViewSource)(Resources["AliasListCollection"])).Source = sortedlist;
                }
            }
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// Updating the UnitId info for newly added collection when the UnitId cell gets updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xamDataGrid1_CellUpdated(object sender, Infragistics.Windows.DataPresenter.Events.CellUpdatedEventArgs e)
        {
            Infragistics.Windows.DataPresenter.XamDataGrid xamGridCol = sender as Infragistics.Windows.DataPresenter.XamDataGrid;
            // Edits to any other field leave the rows untouched.
            if (xamGridCol != null && e.Cell.Field.Name.ToString() == "UnitId")
            {
                // Every row whose IsUnitIdInfoEnabled is false is refreshed, not just the edited
                // row.
                foreach (UserAlias x in xamGridCol.DataSource)
                {
                    if (x != null && !x.IsUnitIdInfoEnabled)
                    {
                        x.RefreshUnitIdInfo();
                    }
                }
            }
        }
        /// <summary>
        /// To skip the leave on error when the user clikcs the save as new btn.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus may leave for a button even with a validation error, so a button click still
            // goes through.
            if (e.NewFocus != null && e.NewFocus is Button)
            {
                e.Handled = false;
                return;
            }
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                // Marking the event handled keeps focus in the box, and selecting all lets the
                // user retype the invalid name at once.
                if (Validation.GetHasError(txt))
                {
                    e.Handled = true;
                    txt.Focus();
                    txt.SelectAll();
                }
            }
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // Unsubscribing first keeps a later deactivation attempt from running this
                    // teardown again.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();

                }

                //To Clear datasource connection
                grdAliasCollection.DataSource = null;

                //Window Ends
                if (grdUserAliasDetailList.Children.Contains(this.grdAliasCollection))
                {
                    // The name is removed from the name scope before the grid leaves the panel. An
                    // unregistered name would throw, and the catch below would log it.
                    grdUserAliasDetailList.UnregisterName("grdAliasCollection");
                    grdUserAliasDetailList.Children.Remove(this.grdAliasCollection);
                }
                DataContext = null;

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so teardown failures do not stop the
                // deactivation.
                Logger.Error(ScreenType.ViewModel, "User Alias List Detailed Page View", e.Message.ToString(), e.StackTrace.ToString());
            }
        }
        #endregion
    }
}
