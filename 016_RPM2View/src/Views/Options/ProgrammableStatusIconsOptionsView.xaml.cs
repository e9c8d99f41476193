/*
 * Code-behind for a status-icon options screen with three grids: it hides each grid's first column
 * and some toolbar parts. On load it binds to its view model and shows sixteen message rows for
 * mobile or ten for portable. The view model's RadioChanged event applies that row visibility
 * again whenever the link method switches. Its deactivation triggers Closing, which unhooks and
 * deactivates the view model and clears the DataContext.
 */
using System;
using Infragistics.Windows.DataPresenter;
using RPM2_ViewModel;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;
using RPM2_Utilities;
using System.Windows.Input;
using RPM2_View.CustomControl;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ProgrammableStatusIconsOptionsView.xaml
    /// </summary>
    public partial class ProgrammableStatusIconsOptionsView : UserControl
    {
        /// <summary>
        /// Kept across Loaded calls, so the locator runs only while this is still null.
        /// </summary>
        ProgrammableStatusIconsOptionsViewModel _model;

        /// <summary>
        /// Programmable status icon options view constructor
        /// </summary>
        public ProgrammableStatusIconsOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ProgrammableStatusIconsOptionsView_Loaded);
            StatusGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            MessageGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            MessageGridMobile.FieldCollection[0].Visibility = Visibility.Collapsed;

            // The first field is hidden in all three grids, but only StatusGrid and MessageGrid
            // lose their duplicate button and toolbar border.
            StatusGrid.BtnDuplicate.Visibility = Visibility.Collapsed;
            MessageGrid.BtnDuplicate.Visibility = Visibility.Collapsed;
            StatusGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
            MessageGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
        }   

        #region Events
        /// <summary>
        /// Programmable Status Icon view loaded event.
        /// </summary>
        private void ProgrammableStatusIconsOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_model == null)
            {
                _model = ViewModelLocator.LocateForView(this) as ProgrammableStatusIconsOptionsViewModel;
            }
            RPM2_Utilities.RPMFocusManager.SetFocus();

            if (_model != null)
            {
                _model.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
                // The starting row visibility follows the view model's current link method; later
                // switches arrive through RadioChanged.
                if (_model.IsXLMobile)
                {
                    DisplaySixteenItemsForMobile();
                }
                else
                {
                    HideItemsForPortable();
                }
                _model.RadioChanged += new StatusScreenUpdateDelegate(_model_RadioChanged);
            }
        }

        private void xamDataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The original wheel event is marked handled, and a copy with the same device,
            // timestamp and delta is raised as MouseWheelEvent on the sender grid, so routing
            // restarts at the grid and bubbles outward from there.
            RPMDataGrid rpmDataBrid = sender as RPMDataGrid;
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = UIElement.MouseWheelEvent;
            rpmDataBrid.RaiseEvent(eventArg);

        }

        /// <summary>
        /// This event raised once the link method changed between Mobile/Portable
        /// 
        /// </summary>
        /// <param name="_isXLMobile"></param>
        private void _model_RadioChanged(bool _isXLMobile)
        {
            if (_isXLMobile)
                DisplaySixteenItemsForMobile();
            else
                HideItemsForPortable();
        }

        /// <summary>
        /// To Display only the 10 message response for portable.
        /// </summary>
        private void HideItemsForPortable()
        {
            // Does nothing when there is no view model or the message grid has no records yet.
            if (_model != null && MessageGrid.RPMGenericGrid.Records.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < MessageGrid.RPMGenericGrid.Records.Count; rowIndex++)
                {
                    // Indices 10 to 15 are collapsed and every other index is shown: with 16
                    // records, rows 0 to 9 stay visible, and any index past 15 would also stay
                    // visible.
                    if (rowIndex.Equals(10) || rowIndex.Equals(11) || rowIndex.Equals(12) || rowIndex.Equals(13) || rowIndex.Equals(14) || rowIndex.Equals(15))
                        MessageGrid.RPMGenericGrid.Records[rowIndex].Visibility = Visibility.Collapsed;
                    else
                        MessageGrid.RPMGenericGrid.Records[rowIndex].Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// To Display all sixteen message response for mobile.
        /// </summary>
        private void DisplaySixteenItemsForMobile()
        {            
            // Same guard as HideItemsForPortable; here every existing record is made visible.
            if (_model != null && MessageGrid.RPMGenericGrid.Records.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < MessageGrid.RPMGenericGrid.Records.Count; rowIndex++)
                {
                    MessageGrid.RPMGenericGrid.Records[rowIndex].Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// window closing event.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {                
                // Unhooks itself before deactivating, so a later deactivation attempt does not
                // call this again.
                if (_model != null)
                {
                    _model.AttemptingDeactivation -= Closing;
                    _model.ViewModelDeactivate();

                    this.DataContext = null;                    
                }
            }
            catch (Exception ex)
            {
                // Logged under the status-icon screen type and not rethrown.
                Logger.Error(Logger.ScreenType.PRGSTSICON, "Programmable Status Icon Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
        #endregion
    }
}
