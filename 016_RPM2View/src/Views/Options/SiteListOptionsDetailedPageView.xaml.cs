/*
 * Code-behind for the detailed site list options page. It sets up a custom site grid, prepares the
 * page on load and takes it down when the view model deactivates. On load it clears any selected
 * sites and decides whether the site-list combo box is shown. It may also give that combo a
 * name-sorted view of the global site lists. Combo selections are forced back to the view model's
 * values, and the grid's global-set flag is refreshed whenever the grid raises its check event.
 * The name text box takes focus back while it has a validation error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_View.Helper;
using RPM2_ViewModel;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SiteListOptionsDetailedPageView.xaml
    /// </summary>
    public partial class SiteListOptionsDetailedPageView : UserControl
    {
        /// <summary>
        /// Set on each Loaded and used by Closing; the combo and grid handlers locate the view
        /// model again instead of using it.
        /// </summary>
        private SiteListOptionsDetailedPageViewModel vm;

        public SiteListOptionsDetailedPageView()
        {
            InitializeComponent();
            //hiding the first column of the site grid
            this.grdSiteCollection.FieldCollection[0].Visibility = Visibility.Hidden;
            // Columns 0, 1 and 2 stay frozen while the rest of the grid scrolls.
            this.grdSiteCollection.FreezColumnIndex = new int[] { 0, 1, 2 };
            this.Loaded += new RoutedEventHandler(SiteListOptionsDetailedPageView_Loaded);
            this.grdSiteCollection.GlobalsetCheckGridHandler += new RoutedEventHandler(grdSiteCollection_GlobalsetCheckGridHandler);
        }

        /// <summary>
        /// Event handler for when the view is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SiteListOptionsDetailedPageView_Loaded(object sender, RoutedEventArgs e)
        {
            this.vm = (SiteListOptionsDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            if (this.vm != null)
            {
                this.vm.AttemptingDeactivation += Closing;
                // Clearing on every load means each visit starts with no site selected.
                if ((this.vm.SelectedSiteList != null) && (this.vm.SelectedSiteList.SelectedSites.Count > 0))
                {
                    this.vm.SelectedSiteList.SelectedSites.Clear();
                }
                // Setname is focused first; on a non-global page the combo box takes focus right
                // after, so the combo ends up focused.
                this.Setname.Focus();
                if (this.vm.IsPageGlobal == false)
                {
                    this.cmbCreateSiteList.Visibility = Visibility.Visible;
                    this.cmbCreateSiteList.Focus();
                }
                else
                {
                    this.cmbCreateSiteList.Visibility = Visibility.Hidden;
                }

                // Runs only when the combo holds exactly one item and the global site list exists
                // and is not empty.
                if ((cmbCreateSiteList.Items.Count.Equals(1)) && this.vm.SelectedSiteList != null && this.vm.SelectedSiteList.GlobalSetsObj.GlobalSiteListForDisplay != null &&
                    this.vm.SelectedSiteList.GlobalSetsObj.GlobalSiteListForDisplay.Count > 0)
                {
                    // The query is deferred, so the sort by AlphaNumericSort.Compare of each
                    // item's name happens when the CollectionViewSource enumerates it; each item
                    // is cast to SiteList at that point.
                    var sortItems = from x in this.vm.SelectedSiteList.GlobalSetsObj.GlobalSiteListForDisplay
                                    orderby AlphaNumericSort.Compare(((SiteList)x).Name)
                                    select x;
                    //From VM loaded into collection view source when load the combo box loads before the bindings
                    (this.Resources["SiteListCollection"] as CollectionViewSource).Source = sortItems;
                }
            }
            RPMFocusManager.SetFocus();

            // Column resizing is turned off once loading is complete.
            grdSiteCollection.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        /// <summary>
        /// Closing event for the popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                // If vm is null, unsubscribing and deactivation are skipped, but the grid and data
                // context are still released.
                if (this.vm != null)
                {
                    this.vm.AttemptingDeactivation -= Closing;
                    this.vm.ViewModelDeactivate();
                }
                this.grdSiteCollection.DataSource = null;
                // The Contains check means the name is only unregistered and the grid only removed
                // while the grid is still a child of this panel.
                if (grdSiteDetailList.Children.Contains(grdSiteCollection))
                {
                    grdSiteDetailList.UnregisterName("grdSiteCollection");
                    grdSiteDetailList.Children.Remove(grdSiteCollection);
                }
                this.DataContext = null;
            }
            catch (Exception exp)
            {
                Logger.Error(Logger.ScreenType.ErrorLogger, "Site List Options Detailed View", exp.Message.ToString(), exp.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Event handler for checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdSiteCollection_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // Recomputes IsGlobalSetModified on the selected site list each time the grid raises
            // this event and passes the result to the grid.
            this.grdSiteCollection.IsGlobalset = ((SiteListOptionsDetailedPageViewModel)ViewModelLocator.LocateForView(this)).SelectedSiteList.IsGlobalSetModified();
        }

        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = e.Source as ComboBox;
            if (comboBox != null)
            {
                SetComboThread(comboBox);
            }
        }

        /// <summary>
        /// Keeps the combo box selection in line with the view model
        /// </summary>
        /// <param name="comboBox"></param>
        private void SetComboThread(ComboBox comboBox)
        {
            if (comboBox.DataContext != null)
            {
                SiteListOptionsDetailedPageViewModel vwModel = (SiteListOptionsDetailedPageViewModel)ViewModelLocator.LocateForView(this);
                // Only cmbCreateSiteList is reverted here, and only when a view model with a
                // selected site list is found.
                if (vwModel != null && vwModel.SelectedSiteList != null && comboBox.Name == "cmbCreateSiteList")
                {
                    // Example: SelectedIndex 3 always triggers the revert; index 0 triggers only
                    // when the selected list has a name; index -1, meaning no selection, never
                    // does.
                    if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && vwModel.SelectedSiteList.Name != null))
                    {
                        // The flag is true only while SelectedValue is forced back to the current
                        // site list's name, which replaces the user's pick with that name.
                        vwModel.SelectedSiteList.IsSiteListReverted = true;
                        comboBox.SelectedValue = vwModel.SelectedSiteList.Name;
                        vwModel.SelectedSiteList.IsSiteListReverted = false;
                    }
                }
                if (comboBox.Name == "cmbGlobalP25WanList")
                {
                    // For cmbGlobalP25WanList the selected item itself becomes the selected value.
                    comboBox.SelectedValue = comboBox.SelectedItem;
                }
            }
            
        }


        /// <summary>
        /// preview lostfocus event for setname
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Setname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus != null)
            {
                // Moving focus to a button is allowed at once, with no validation check.
                if (e.NewFocus is Button)
                {
                    e.Handled = false;
                    return;
                }
            }
            TextBox txt = sender as TextBox;

            // Queued at ApplicationIdle, the check runs after the focus change and any
            // higher-priority dispatcher work. If the text box then has a validation error, it
            // takes focus back with all its text selected.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(delegate()
                {
                    if (Validation.GetHasError(txt))
                    {
                        e.Handled = true;
                        txt.Focus();
                        txt.SelectAll();
                    }
                }), DispatcherPriority.ApplicationIdle);
        }
    }
}
