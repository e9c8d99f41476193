/*
 * Code-behind for the P25 WAN list grid. The constructor makes column index 1 a hyperlink column,
 * hides the first field and hides the Export and Duplicate buttons. A hyperlink click passes the
 * row's object to the view model. On Loaded, the view finds its view model, subscribes to
 * deactivation, and on a global page hides field 3 and shows the Save, Cancel and Duplicate
 * buttons. It also clears any leftover selected networks. On deactivation, Closing detaches the
 * view model, empties the grid, removes the grid from its parent panel and clears the DataContext.
 */
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for P25WanListGridView.xaml
    /// </summary>
    public partial class P25WanListGridView : UserControl
    {
        P25WanListGridViewModel p25WanListGridViewModel;
        public P25WanListGridView()
        {
            InitializeComponent();

            // Cells in field index 1 render as links that raise HyperlinkClick, which is handled
            // below.
            grdP25WANList.HyperLinkColumnIndex = new int[] { 1 };
            // The guard skips hiding the first field if the grid has no fields yet at construction
            // time.
            if (grdP25WANList.FieldCollection != null && grdP25WANList.FieldCollection.Count > 0)
            {
                grdP25WANList.FieldCollection[0].Visibility = Visibility.Collapsed;
            }

            // Both buttons start hidden; Loaded shows Duplicate again only on a global page.
            grdP25WANList.BtnExport.Visibility = grdP25WANList.BtnDuplicate.Visibility = Visibility.Collapsed;

            this.Loaded += P25WanListGridView_Loaded;
            grdP25WANList.HyperlinkClick += grdP25WANList_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a list's link opens that list: the grid has put the row's list in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void grdP25WANList_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as P25WanListGridViewModel)?.HyperLinkClick(grdP25WANList.HyperLinkSelectedObject);
        }

        /// <summary>
        /// Runs when the view model attempts deactivation, and tears the grid down as well as the
        /// view model.
        /// </summary>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (p25WanListGridViewModel != null)
                {
                    p25WanListGridViewModel.AttemptingDeactivation -= Closing;
                    p25WanListGridViewModel.ViewModelDeactivate();
                }
                
                // Setting the data source to null makes the grid let go of the rows it was bound
                // to.
                grdP25WANList.DataSource = null;
                // The Contains check keeps a second pass from unregistering a name that is already
                // gone, which WPF would reject with an exception.
                if (grdIndexGridViewList.Children.Contains(grdP25WANList))
                {
                    grdIndexGridViewList.UnregisterName("grdP25WANList");
                    grdIndexGridViewList.Children.Remove(grdP25WANList);
                }

                this.DataContext = null;
                
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.User, "P25 Wan List Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        private void P25WanListGridView_Loaded(object sender, RoutedEventArgs e)
        {
            p25WanListGridViewModel = ViewModelLocator.LocateForView(this) as P25WanListGridViewModel;
            if (p25WanListGridViewModel != null)
            {
                // Subscribing here rather than in the constructor is needed because the view model
                // is only found once the view has loaded.
                p25WanListGridViewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
                // On the global page, field 3 is hidden and the editing buttons are shown,
                // including Duplicate, which the constructor hid.
                if (p25WanListGridViewModel.IsGlobalPage)
                {
                    grdP25WANList.FieldCollection[3].Visibility = Visibility.Collapsed;
                    grdP25WANList.BtnSave.Visibility = Visibility.Visible;
                    grdP25WANList.BtnCancel.Visibility = Visibility.Visible;
                    grdP25WANList.BtnDuplicate.Visibility = Visibility.Visible;
                }
                // Any networks left selected from an earlier visit are cleared, so the page opens
                // with nothing selected.
                if (p25WanListGridViewModel.SelectedP25NetWorksCollection!=null && p25WanListGridViewModel.SelectedP25NetWorksCollection.Count > 0)
                {
                    p25WanListGridViewModel.SelectedP25NetWorksCollection.Clear();
                }
                p25WanListGridViewModel.NotifyWithoutRaise("WANsCountForGlobal");
            }
        }
    }
}
