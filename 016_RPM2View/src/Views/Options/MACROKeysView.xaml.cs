using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// This class used to handle the MacroKeysView UI logic
    /// </summary>
    public partial class MACROKeysView : UserControl
    {
        #region DECLARATIONS

        MACROKeysViewModel macroVMLocator;

        #endregion DECLARATIONS


        #region METHODS


        /// <summary>
        /// This method is used to initialize the view, hide the first key stroke column and the grid toolbar.
        /// </summary>
        public MACROKeysView()
        {
            this.InitializeComponent();
            this.Loaded += MACROKeysView_Loaded;
            // The first key stroke column is hidden, not collapsed, so it still takes up its
            // layout space.
            this.KeyStrokeGrid.FieldCollection[0].Visibility = Visibility.Hidden;
            KeyStrokeGrid.ToolBarBorder.Visibility = Visibility.Hidden;
            KeyStrokeGrid.xamDataGrid1.SelectedItemsChanged += xamDataGrid1_SelectedItemsChanged;

        }

        private void xamDataGrid1_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            XamDataGrid datagrid = sender as XamDataGrid;
            // Clearing the selection every time it changes keeps every key stroke row unselected,
            // so a click never leaves a highlighted row behind.
            datagrid.SelectedItems.Records.Clear(); // used to clear the selected records
        }

        /// <summary>
        /// This method is used to loads the viewmodel and window properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MACROKeysView_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if the located view model is of another type, while a null result
            // only skips the subscription.
            macroVMLocator = (MACROKeysViewModel)ViewModelLocator.LocateForView(this);           
            if (macroVMLocator != null)
            {
                macroVMLocator.AttemptingDeactivation += Closing;
            }
        }
   
        /// <summary>
        /// This method is used for cleanup variables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            if (macroVMLocator != null)
            {
                // Unsubscribing first makes this cleanup run once per load, because Loaded
                // subscribes again every time the view is shown.
                macroVMLocator.AttemptingDeactivation -= Closing;
                macroVMLocator.ViewModelDeactivate();
                // Clearing the DataContext breaks the bindings to the deactivated view model.
                this.DataContext = null;
                try
                {
                    // Dropping the data source first releases the grid's hold on the key stroke
                    // records before the grid is taken out of the tree.
                    KeyStrokeGrid.DataSource = null;
                    if (grdCustomScanGridView.Children.Contains(KeyStrokeGrid))
                    {
                        // The grid was registered by name in the XAML name scope, so the name is
                        // removed before the child to avoid leaving a stale name entry for the
                        // detached grid.
                        this.grdCustomScanGridView.UnregisterName("KeyStrokeGrid");
                        this.grdCustomScanGridView.Children.Remove(KeyStrokeGrid);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(Logger.ScreenType.Utility, "Macro Keys View", new string[2] { e.Message.ToString(), e.StackTrace.ToString() });
                }
            }
        }

        #endregion METHODS
    }
}
