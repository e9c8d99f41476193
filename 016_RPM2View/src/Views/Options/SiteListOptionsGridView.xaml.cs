/*
 * Code-behind for a grid of site lists. The constructor sets up the grid's link column and hidden
 * field. The Loaded handler fetches the view model through Caliburn.Micro's ViewModelLocator; on
 * the global page it also changes the help pages, columns and buttons, and it can give the
 * SiteListCollection resource an ordered copy of the global lists. Link clicks and picks in the
 * create combo box are passed to the view model. When the view model attempts deactivation,
 * Closing unhooks itself and takes the grid apart.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using Caliburn.Micro;
using RPM2_Utilities;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SiteListOptionsGridView.xaml
    /// </summary>
    public partial class SiteListOptionsGridView
    {
        /// <summary>
        /// Set in Loaded and null before that, so the combo handler and Closing check it before
        /// use.
        /// </summary>
        private RPM2_ViewModel.SiteListOptionsGridViewModel vm;

        public SiteListOptionsGridView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SiteListOptionsGridView_Loaded);
            // Column 1 holds the clickable link; SiteList_HyperlinkClick reads the row chosen
            // there from HyperLinkSelectedObject.
            SiteList.HyperLinkColumnIndex = new int[] { 1 };
            SiteList.FieldCollection[0].Visibility = System.Windows.Visibility.Hidden;
            SiteList.HyperlinkClick += SiteList_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a list's link opens that list: the grid has put the row's list in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SiteList_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as RPM2_ViewModel.SiteListOptionsGridViewModel)?.HyperLinkClick(SiteList.HyperLinkSelectedObject);
        }

        private void SiteListOptionsGridView_Loaded(object sender, RoutedEventArgs e)
        {
            // A direct cast: a located view model of another type throws here, while null goes on
            // to the check below.
            vm = (RPM2_ViewModel.SiteListOptionsGridViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
            {
                // setting up the site list grid and the save/cancel button visibility in global page
                if (vm.IsGlobalPage)
                {
                    SiteList.DeleteHelpString = "Delete_Globalset.htm";
                    SiteList.DuplicateHelpString = "Duplicate_Globalset.htm";
                    // On the global page field 3 is hidden and the save and cancel buttons are
                    // shown.
                    SiteList.FieldCollection[3].Visibility = System.Windows.Visibility.Hidden;
                    SiteList.BtnSave.Visibility = System.Windows.Visibility.Visible;
                    SiteList.BtnCancel.Visibility = System.Windows.Visibility.Visible;
                }

                #region ALPHANUMERIC SORT SITE LIST
                // sort the site list in global page with available set lists
                if (cmbCreateSiteList.Items.Count.Equals(1) && vm.Baselist.GlobalSetsObj.GlobalSiteListForDisplay != null && vm.Baselist.GlobalSetsObj.GlobalSiteListForDisplay.Count > 0)
                {
                    // Runs only when the combo box holds exactly one item. Each list is keyed by
                    // what Helper.AlphaNumericSort.Compare returns for its name, and the ordered
                    // sequence becomes the source of the SiteListCollection resource.
                    var siteListSorted = vm.Baselist.GlobalSetsObj.GlobalSiteListForDisplay.OrderBy(x => Helper.AlphaNumericSort.Compare(((RPM2_ViewModel.SiteList)x).Name));
                    (this.Resources["SiteListCollection"] as CollectionViewSource).Source = siteListSorted;
                }
                #endregion ALPHANUMERIC SORT SITE LIST
                // attaching the close event.
                vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

                // clearing the previously selected values
                if (vm.SelectedLists.Count > 0)
                {
                    // This runs on every Loaded, so each load starts with nothing selected.
                    vm.SelectedLists.Clear();
                }
            }
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Routed SelectionChanged events can come from several combo boxes, so only
            // cmbCreateSiteList is acted on.
            if (e.Source is ComboBox cmb)
            {
                if (cmb.Name == cmbCreateSiteList.Name)
                {
                    // Copies the chosen item into SelectedValue.
                    cmb.SelectedValue = cmb.SelectedItem;
                    // A global list chosen here is added to the personality.
                    if (vm != null && e.AddedItems.Count > 0)
                        vm.AddGlobalSiteList(e);
                }
            }
        }

        /// <summary>
        /// Removes its own handler first, then deactivates the view model, detaches the grid's
        /// data, removes the named grid and clears DataContext. Any exception is logged, not
        /// rethrown.
        /// </summary>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // removes the handler added in Loaded.
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                }
                SiteList.DataSource = null;
                if (grdIndexGridViewList.Children.Contains(SiteList))
                {
                    // The name is unregistered before the grid is removed, so the name scope no
                    // longer points at a removed element.
                    grdIndexGridViewList.UnregisterName("SiteList");
                    grdIndexGridViewList.Children.Remove(SiteList);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            { RPM2_Utilities.Logger.Error(Logger.ScreenType.Window, "Site List Options Grid View", ex.Message.ToString(), ex.StackTrace.ToString()); }
        }
    }
}
