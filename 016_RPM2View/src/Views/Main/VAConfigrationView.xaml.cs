using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_View.Helper;
using RPM2_ViewModel;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for VAConfigurationView.xaml
    /// </summary>
    public partial class VAConfigurationView : RPMCustomWindow
    {
        /// <summary>
        /// Static, so any subscriber stays reachable until it unsubscribes.
        /// </summary>
        public static event EventHandler UpdateRecentDataInUI;
        #region Declaration

        VAConfigurationViewModel vm;
        VAConfigurationViewModel _vacConfigurationViewModel;
        #endregion
        #region Constructor

        public VAConfigurationView()
        {
            InitializeComponent();          
            this.BtnCreateNew.Focus();
            ResizeMode = ResizeMode.NoResize;
            EnabledCloseButton = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            VACListViewViewToolBar();
            ((DataPresenterBase)AudioFilesDataGrid).Records.CollectionChanged += Records_CollectionChanged;
            ((DataPresenterBase)AudioFilesDataGrid).RecordsInViewChanged += new EventHandler<RecordsInViewChangedEventArgs>(AudioFilesDataGrid_RecordsInViewChanged);

            // Delete active record from XamdataGrid in VoiceAnnunciation control window
            AudioFilesDataGrid.PreviewKeyDown += AudioFilesDataGrid_PreviewKeyDown;

            Loaded += VAConfigurationView_Loaded;

        }

        /// <summary>
        /// The view model is looked up once, on first load; the unsubscribe before subscribing
        /// keeps a repeat lookup from attaching the handler twice.
        /// </summary>
        void VAConfigurationView_Loaded(object sender, RoutedEventArgs e)
        {
            VACListView.Focus();
            if (_vacConfigurationViewModel == null)
            {
                _vacConfigurationViewModel =
                    (VAConfigurationViewModel) ViewModelLocator.LocateForView(this);
                _vacConfigurationViewModel.UpdateRecentData -= UpdateRecentDataForUI;
                _vacConfigurationViewModel.UpdateRecentData += UpdateRecentDataForUI;
            }
        }



        /// <summary>
        /// Forwards the view model's recent-data notice to the static event, with null args, so
        /// listeners need no reference to this window.
        /// </summary>
        private void UpdateRecentDataForUI(object sender, RoutedEventArgs e)
        {
            if (UpdateRecentDataInUI != null)
            {

                UpdateRecentDataInUI(sender, null);
            }
        }


        /// <summary>
        /// Delete active record from XamdataGrid in VoiceAnnunciation control window
        /// </summary>
        /// <paramname="sender"></param>
        /// <paramname="e"></param>
       private void AudioFilesDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            // Delete is handled here only when no cell is being edited, so the key still deletes
            // text inside an editing cell.
            if (e.Key == Key.Delete)
            {

                if (AudioFilesDataGrid.ActiveCell == null || !AudioFilesDataGrid.ActiveCell.IsInEditMode)
                {
                    // Marking the key handled stops the grid's own delete handling, so removal
                    // goes only through the view model.
                    e.Handled = true;

                    if (vm == null)
                    {
                        vm = (VAConfigurationViewModel) ViewModelLocator.LocateForView(this);
                    }
                    vm.DeleteAudioFiles();
                }

            }

        }
        #endregion

        #region Events

        private int lastSelectionIndex = -1;        
        bool IsDataRemoved = false;
        /// <summary>
        /// Works out which row to reselect after a removal. The grid's record count is already the
        /// new, smaller count here, so a removal at index 3 of 4 rows leaves Count == 3 ==
        /// OldStartingIndex and steps back to row 2.
        /// </summary>
        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {            
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                IsDataRemoved = true;
                // A removal at index 0 is handled below so the first row is picked when rows
                // remain; with no rows left the index stays -1.
                if (e.OldStartingIndex > 0)
                {
                    //subtract last from records
                    //eg. if user selects and delete last it then does not set the 
                    //focus on the first row.
                    int s = 0;
                    if (AudioFilesDataGrid.Records.Count == e.OldStartingIndex && AudioFilesDataGrid.Records.Count > 0)
                    {
                        s = 1;
                    }
                    // With no step-back, a removal in the middle keeps the same index, which now
                    // holds the row that followed the removed one.
                    lastSelectionIndex = e.OldStartingIndex - s;
                }
                //If no previous row then selected row will be zero.
                if (e.OldStartingIndex == 0 && AudioFilesDataGrid.Records.Count > 0)
                {
                    lastSelectionIndex = 0;
                }
            }
        }

        /// <summary>
        /// Runs after the records in view refresh following a removal. The flag pair is reset on
        /// every call, so a remembered index is used at most once and ignored on later scrolls.
        /// </summary>
        private void AudioFilesDataGrid_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {            
            //if a record was deleted, select the remembered row.
            if (lastSelectionIndex >= 0 && IsDataRemoved && AudioFilesDataGrid.Records.Count > 0 && lastSelectionIndex < AudioFilesDataGrid.Records.Count)
            {
                // The bounds check above keeps this from indexing past the end when several rows
                // went at once.
                AudioFilesDataGrid.Records[lastSelectionIndex].IsSelected = true;
                AudioFilesDataGrid.BringRecordIntoView(AudioFilesDataGrid.Records[lastSelectionIndex]);
            }
            lastSelectionIndex = -1;
            IsDataRemoved = false;            
        }

        /// <summary>
        /// Fires the selection changed event when user select
        /// the row from the ListView.
        /// This functon updates the enabled state of the controls
        /// and scrolls the selected item into view.
        /// </summary>
        /// <paramname="sender"></param>
        /// <paramname="e"></param>
        private void VACListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VACListViewViewToolBar();
            var item = sender as ListView;
            if (item != null && item.SelectedItem != null)
            {
                item.ScrollIntoView(item.SelectedItem);

            }

        }


        /// <summary>
        /// This function updates the enabled state of the controls
        /// by the number of rows in ListView and Selected item.
        /// </summary>
        private void VACListViewViewToolBar()
        {
            //Disabling the Selected file path Label & Grid containg AudioFileList when VAC ListView Item is empty
            if (VACListView.Items.Count == 0 || VACListView.SelectedItem == null)
            {
                lblselectedPath.IsEnabled = false;
                gridAudioFileList.IsEnabled = false;
                
                return;
            }
            else
            {
                //Setting the True value when if the VAC ListView item is not empty
                gridAudioFileList.IsEnabled = true;
                
                lblselectedPath.IsEnabled = true;
            }
        }

        /// <summary>
        /// Function handling Tooltips for VAC Window.
        /// </summary>
        /// <paramname="sender"></param>
        /// <paramname="e"></param>
        private void tip_Opened(object sender, RoutedEventArgs e)
        {
            ToolTip toolTip = sender as ToolTip;
            // Assumes the tooltip content is a StackPanel whose first child is a TextBlock; an
            // empty text hides the tooltip instead of showing a blank box.
            if (((TextBlock) ((StackPanel) (toolTip.Content)).Children[0]).Text == "")
            {
                toolTip.Visibility = Visibility.Collapsed;
            }
            else
                toolTip.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Function to remove the selection and active cell for X-Datagrid selected row.
        /// </summary>
        /// <paramname="sender"></param>
        /// <paramname="e"></param>
        private void Record_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataRecordPresenter drp = sender as DataRecordPresenter;
            if (drp.IsSelected)
            {
                drp.IsSelected = false;
                drp.IsActive = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The name box lives inside the menu template, so it is found through the template after
        /// the menu opens and is prefilled with a generated unique name.
        /// </summary>
        private void BtnCreateNew_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = this.FindResource("AddVACContextMenu") as ContextMenu;
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
            if (vm == null)
            {
                vm = (VAConfigurationViewModel) ViewModelLocator.LocateForView(this);
            }
            (cm.Template.FindName("TxtConfigName", cm) as System.Windows.Controls.TextBox).Text = vm.GenerateUniqueName();
            (cm.Template.FindName("TxtConfigName", cm) as System.Windows.Controls.TextBox).Focus();
        }

        private void ConfigOK_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = ((VAConfigurationViewModel) ViewModelLocator.LocateForView(this));
            }
            // The menu is closed only after AddVAC returns.
            vm.AddVAC();
            (this.FindResource("AddVACContextMenu") as ContextMenu).IsOpen = false;
        }

        private void ConfigCancel_Click(object sender, RoutedEventArgs e)
        {
            (this.FindResource("AddVACContextMenu") as ContextMenu).IsOpen = false;
        }

        #endregion
    }
}
