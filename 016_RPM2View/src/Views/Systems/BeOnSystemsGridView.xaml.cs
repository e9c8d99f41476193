/*
 * Code-behind for the BeOn systems grid screen, which sets up a grid control and wires it to
 * BeOnSystemsGridViewModel. The constructor configures columns and forwards hyperlink clicks to
 * the view model. Loaded locates the view model, hooks Closing to its AttemptingDeactivation event
 * and clears any earlier selection. Closing deactivates the view model, then detaches the grid,
 * its data and the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using System.Windows.Input;
using RPM2_ViewModel;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for BeOnSystemsGridView.xaml
    /// </summary>
    public partial class BeOnSystemsGridView :UserControl
    {
        /// <summary>
        /// Set in Loaded; the hyperlink handler looks the view model up again rather than reading
        /// this field.
        /// </summary>
        private BeOnSystemsGridViewModel _currentScreenViewModel;

        #region --Constructors--

        public BeOnSystemsGridView()
        {           
            InitializeComponent();

            // Column 1 is shown as links, column 0 is hidden, columns 0 to 3 are given as
            // FreezColumnIndex, and the grid's More combo editor is hidden.
            BeOnSystemGridDetailed.HyperLinkColumnIndex = new int[] { 1 };
            BeOnSystemGridDetailed.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;
            BeOnSystemGridDetailed.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            BeOnSystemGridDetailed.MoreComboEditor.Visibility = System.Windows.Visibility.Collapsed;           
            this.Loaded += new RoutedEventHandler(BeOnSystemsGridView_Loaded);            
            BeOnSystemGridDetailed.HyperlinkClick += SystemGrid_HyperlinkClick;
        }

        /// <summary>
        /// A double-click on a system's link opens that system: the grid has put the row's system in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void SystemGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as BeOnSystemsGridViewModel)?.HyperLinkClick(BeOnSystemGridDetailed.HyperLinkSelectedObject);
        }

        void BeOnSystemsGridView_Loaded(object sender, RoutedEventArgs e)
        {
           _currentScreenViewModel = ViewModelLocator.LocateForView(this) as BeOnSystemsGridViewModel;            
            if (_currentScreenViewModel != null)
            {                
                // Remove-then-add keeps one Closing subscription when Loaded runs more than once.
                _currentScreenViewModel.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                _currentScreenViewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);


                // Selection left from a previous visit is cleared on every load, so the screen
                // opens with no system selected.
                if (_currentScreenViewModel.SelectedSystems.Count > 0)
                {
                   _currentScreenViewModel.SelectedSystems.Clear();
                }

            }

            // Column resizing is turned off on the inner grid at each load.
            BeOnSystemGridDetailed.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        #endregion

        #region--event functions--

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }      

        private void Closing(object sender, DeactivationEventArgs closing)
        {

            try
            {
                if (this._currentScreenViewModel != null)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }

                // Setting DataSource to null detaches the rows before the grid itself is taken
                // out.
                BeOnSystemGridDetailed.DataSource = null;

                if (grdBeOnSysView.Children.Contains(this.BeOnSystemGridDetailed))
                {
                    // The registered name goes with the child, so the name no longer resolves to a
                    // grid outside the tree; the Contains check keeps a second run from
                    // unregistering a name already removed.
                    grdBeOnSysView.UnregisterName("BeOnSystemGridDetailed");
                    grdBeOnSysView.Children.Remove(this.BeOnSystemGridDetailed);
                }

                this.DataContext = null;
            }
            catch (System.Exception ex)
            {
                // Errors are logged rather than rethrown, so they do not reach the code raising
                // AttemptingDeactivation.
                Logger.Error(Logger.ScreenType.XmlData, "BEON Systems Grid View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }     
        #endregion

    }
}
