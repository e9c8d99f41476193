using Caliburn.Micro;
using RPM2_ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using static RPM2_Utilities.Logger;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for UserAliasListGridView.xaml
    /// </summary>
    public partial class UserAliasListGridView : UserControl
    {
        /// <summary>
        /// Null until the page has loaded; Closing checks it before use.
        /// </summary>
        UserAliasListGridViewModel vm;
        #region Initializations

        public UserAliasListGridView()
        {
            InitializeComponent();
            this.Loaded += UserAliasListGridView_Loaded;

            //UnitId- The value in this column is a hyperlink value.It will call the UnitId detailed Page view
            UserAliasList.HyperLinkColumnIndex = new int[] { 1 };

            //UnitId Column is Hidden because it will be added newly while creating collection
            if (UserAliasList.FieldCollection.Count > 0)
            {
                UserAliasList.FieldCollection[0].Visibility = Visibility.Hidden;
            }
            UserAliasList.HyperlinkClick += UserAliasList_HyperlinkClick;
        }
        #endregion

        #region Events

        /// <summary>
        /// A double-click on a list's link opens that list: the grid has put the row's list in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void UserAliasList_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as UserAliasListGridViewModel)?.HyperLinkClick(UserAliasList.HyperLinkSelectedObject);
        }

        private void UserAliasListGridView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as UserAliasListGridViewModel;
            if (vm != null)
            {
                if (vm.IsGlobalPage)
                {
                    // Global pages use the global-set help topics for delete and duplicate and
                    // show the grid's Save and Cancel buttons; other pages keep the defaults.
                    UserAliasList.DeleteHelpString = "Delete_Globalset.htm";
                    UserAliasList.DuplicateHelpString = "Duplicate_Globalset.htm";
                    UserAliasList.BtnSave.Visibility = Visibility.Visible;
                    UserAliasList.BtnCancel.Visibility = Visibility.Visible;
                }
                vm.AttemptingDeactivation += Closing;
                // Same rule as the detailed page: sort only when the combo box has one item and
                // the global list is not empty; the query runs when the view reads it.
                if (cmbCreateUserAliasList.Items.Count.Equals(1) && vm.GlobalSetsObj.GlobalUserAliasForDisplay != null && vm.GlobalSetsObj.GlobalUserAliasForDisplay.Count > 0)
                {
                    //Sorting in Alpha numeric
                    var sortedlist = from v in vm.GlobalSetsObj.GlobalUserAliasForDisplay orderby Helper.AlphaNumericSort.Compare(((AliasList)v).Name) select v;
                    //To Update the Sorted List in the Data Source
                    ((CollectionViewSource)(Resources["AliasListCollection"])).Source = sortedlist;
                }
                if (vm.SelectedUserAliasLists != null && vm.SelectedUserAliasLists.Count > 0)
                {
                    // Clears any selection left from an earlier visit.
                    vm.SelectedUserAliasLists.Clear();
                }


            }
        }

        /// <summary>
        /// A global user alias list chosen in the create box is added to the personality.
        /// </summary>
        private void cmbCreateUserAliasList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm == null)
                vm = ViewModelLocator.LocateForView(this) as UserAliasListGridViewModel;
            if (vm != null && e.AddedItems.Count > 0)
                vm.AddGlobalUserAliasList(e);
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // Unsubscribed first, so this cleanup runs once per subscription.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                }

                UserAliasList.DataSource = null;

                //Window Ends
                if (grdIndexGridViewList.Children.Contains(this.UserAliasList))
                {
                    // Done only while the grid is still a child; a repeat run skips this.
                    grdIndexGridViewList.UnregisterName("UserAliasList");
                    grdIndexGridViewList.Children.Remove(this.UserAliasList);
                }
                DataContext = null;

            }
            catch (Exception e)
            {
                // Logged and swallowed so deactivation is not interrupted; later steps are
                // skipped.
                RPM2_Utilities.Logger.Error(ScreenType.ViewModel, "User Alias List Grid View", e.Message.ToString(), e.StackTrace.ToString());
            }
        }

        #endregion



    }
}
