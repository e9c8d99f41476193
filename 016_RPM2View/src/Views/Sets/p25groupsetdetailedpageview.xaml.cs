/*
 * Drives a WPF view for editing a set of P25 groups, shown both as a ListView (P25GSListView) and
 * as an Infragistics grid (P25groupGridView). The parameterless constructor configures the grid
 * and hooks events. Window1_Loaded then resolves the view model through Caliburn.Micro, selects
 * the first group and sets up drag-and-drop reordering, so handlers that read
 * _currentScreenViewModel or _dragMgr only act after Loaded. Selection and record changes lead to
 * P25GSListViewViewToolBar, which enables the detail area only while a group is selected. Combo
 * box changes are replayed at idle priority by SetComboThread, which writes the model's stored
 * value back into the combo. Closing runs on the view model's deactivation and tears down the grid
 * and data context.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_View.CustomControl;
using RPM2_ViewModel;


#endregion

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for P25GroupsetDetailedPageView.xaml
    /// </summary>
    public partial class P25GroupSetDetailedPageView : UserControl
    {
        #region Private Member Variables

        /// <summary>
        /// Created in Window1_Loaded over P25GSListView; OnListViewDrop reads its IsDragInProgress
        /// to tell a drag it manages from another drop.
        /// </summary>
        private ListViewDragDropManager<P25Group> _dragMgr;
        /// <summary>
        /// Resolved in Window1_Loaded; stays null before Loaded and whenever the locator returns a
        /// different view model type, and every handler that reads it checks for null first.
        /// </summary>
        private P25GroupSetDetailedPageViewModel _currentScreenViewModel;

        #endregion

        /// <summary>
        /// Constructor of this class.
        /// </summary>
		public P25GroupSetDetailedPageView()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GroupSetDetailedPageView()");
           
			this.InitializeComponent();
            // Hides the grid's browse, extra combo and export controls, because this page only
            // edits the groups in place.
            P25groupGridView.BrowseButtonVisibility = Visibility.Collapsed;
            P25groupGridView.MoreComboEditorVisibility = Visibility.Collapsed;
            P25groupGridView.BtnExport.Visibility = Visibility.Collapsed;
            // The first grid column is hidden, and columns 0 to 3 are frozen so they stay in view
            // while the grid scrolls sideways.
            P25groupGridView.FieldCollection[0].Visibility = System.Windows.Visibility.Collapsed;
            P25groupGridView.FreezColumnIndex = new int[] { 0,1,2,3 };
            // Work that needs the view model is deferred to Loaded, because the locator can only
            // resolve it once the view is attached.
            this.Loaded += Window1_Loaded;
            P25groupGridView.GlobalsetCheckGridHandler += P25groupGridView_GlobalsetCheckGridHandler;
            P25groupDetailsViewScroll.ScrollToTop();
            
            // Any add or remove in the grid's records re-evaluates the toolbar state. For example,
            // deleting the last group disables the detail area.
            P25groupGridView.RPMGenericGrid.Records.CollectionChanged += Records_CollectionChanged;
            P25groupGridView.xamDataGrid1.CellUpdated += xamDataGrid1_CellUpdated;
			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GroupSetDetailedPageView()");
        }

        /// <summary>
        /// Runs after a grid cell commits. Only edits to the GroupId field trigger it, and then it
        /// refreshes the group ID info of every group whose EnableGroupIdInfo is false, not just
        /// the edited row.
        /// </summary>
        void xamDataGrid1_CellUpdated(object sender, CellUpdatedEventArgs e)
        {
            if ((e.Cell.Field).Name.ToString() == "GroupId")
            {
                // The foreach casts each item in the grid's DataSource to P25Group, so the data
                // source must hold only P25Group items or null entries. Null entries are skipped
                // below.
                foreach (P25Group p25Group in ((XamDataGrid)sender).DataSource)
                {
                    if (p25Group != null)
                    {
                        if (!p25Group.EnableGroupIdInfo)
                        {
                            p25Group.RefreshGroupIdInfo();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Keeps the detail panel's enabled state in step with the grid when rows are added or
        /// removed.
        /// </summary>
        void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            P25GSListViewViewToolBar();
        }


        /// <summary>
        /// The finalizer detaches the grid handler subscribed in the constructor.
        /// </summary>
        ~P25GroupSetDetailedPageView()
        {
            P25groupGridView.GlobalsetCheckGridHandler -= P25groupGridView_GlobalsetCheckGridHandler;

        }

        /// <summary>
        /// Mirrors the view model's global-set modification state into the grid's IsGlobalset flag.
        /// Before Loaded has resolved the view model, the event is ignored.
        /// </summary>
        void P25groupGridView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            if (_currentScreenViewModel != null)
            {
                 P25groupGridView.IsGlobalset = _currentScreenViewModel.P25GroupSetData.IsGlobalSetModified();
            }
        }

        /// <summary>
        /// Refreshes the toolbar first, so the detail area follows the new selection. It then
        /// scrolls the newly selected group into view. A cleared selection (null) skips the scroll.
        /// </summary>
        private void P25GSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");
            P25GSListViewViewToolBar();
            var list = sender as ListView;
			if (list != null)
			{
			    if (list.SelectedItem != null)
			    {
			        list.ScrollIntoView(list.SelectedItem);
			    }
			}

			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GSListView_SelectionChanged(object sender, SelectionChangedEventArgs e)");
		}


        private void Window1_Loaded(object sender, RoutedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");

#pragma warning disable 642
            // Looks up the view model bound to this view and keeps it only when it is a
            // P25GroupSetDetailedPageViewModel.
            object viewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this);
            _currentScreenViewModel = viewModel as P25GroupSetDetailedPageViewModel;

            if (_currentScreenViewModel != null)
            {
                // Ties teardown to the view model's deactivation. Closing removes this
                // subscription again when it runs.
                _currentScreenViewModel.AttemptingDeactivation += Closing;
            }
#pragma warning restore 642


            P25GrpSetname.Focus();
			// When the list has items but nothing is selected, the first group is selected
			// automatically. _validationflag is set around that one assignment and cleared right
			// after it, so the flag is true only while the selection changes.
			if (_currentScreenViewModel != null && this.P25GSListView.Items != null && this.P25GSListView.Items.Count > 0 && this.P25GSListView.SelectedItem == null)
			{
                _currentScreenViewModel.P25GroupSetData._validationflag = true;
                this.P25GSListView.SelectedItem = this.P25GSListView.Items[0];
                _currentScreenViewModel.P25GroupSetData._validationflag = false;
			}

		    // Called after the automatic selection, so the detail area is enabled when a first
		    // group was selected.
		    this.P25GSListViewViewToolBar();

		    // Implement Drag & Drop on the list view.
			this._dragMgr = new ListViewDragDropManager<P25Group>(this.P25GSListView);
		    P25GSListView.DragEnter += OnListViewDragEnter;
			P25GSListView.Drop += OnListViewDrop;

			RPMFocusManager.SetFocus();

		    if (_currentScreenViewModel != null)
		    {
		        // On a global page, grid column 6 is hidden.
		        if (_currentScreenViewModel.IsPageGlobal)
		        {
		            P25groupGridView.FieldCollection[6].Visibility = Visibility.Collapsed;
		        }
                // Any groups left in SelectedP25Groups are cleared, so each load of the page
                // starts with an empty multi-selection.
                if (_currentScreenViewModel.P25GroupSetData != null && this._currentScreenViewModel.P25GroupSetData.SelectedP25Groups.Count > 0)
                {
                    this._currentScreenViewModel.P25GroupSetData.SelectedP25Groups.Clear();
                }

			}

            // Column resizing is switched off after the columns above have been set up.
            P25groupGridView.xamDataGrid1.FieldSettings.AllowResize = false;
			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "Window1_Loaded(object sender, RoutedEventArgs e)");
		}

        /// <summary>
        /// The combo is not fixed up inside the selection event itself. SetComboThread is queued at
        /// ApplicationIdle, so it runs once the change and its bindings have settled.
        /// </summary>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = e.Source as System.Windows.Controls.ComboBox;
            if (comboBox != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => SetComboThread(comboBox)), DispatcherPriority.ApplicationIdle);
            }   
        }

		/// <summary>
		/// Writes the model's stored value back into a combo box chosen by its name. The group
		/// comes from the view model's SelectedP25Group when the combo belongs to the page's detail
		/// area, or from the grid DataRecord when the combo sits in a grid cell.
		/// </summary>
		private void SetComboThread(System.Windows.Controls.ComboBox comboBox)
		{
            P25Group p25Group = null;
            P25GroupSetDetailedPageViewModel p25GroupSetDetailedPageViewModel;
            p25GroupSetDetailedPageViewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this) as P25GroupSetDetailedPageViewModel;
			// Only a DataContext of the page's view model type takes this branch. Any other
			// non-null DataContext is cast to DataRecord below and must be one.
			if (comboBox.DataContext != null && comboBox.DataContext is P25GroupSetDetailedPageViewModel)
            {
                    if (p25GroupSetDetailedPageViewModel != null)
                    {
                        
                        if (p25GroupSetDetailedPageViewModel.P25GroupSetData != null && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedP25Group != null)
                        {
                            p25Group = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedP25Group;
                        }
                    }
            }
			else if (comboBox.DataContext != null)
            {
                DataRecord record = (DataRecord)comboBox.DataContext;
                p25Group = (P25Group)record.DataItem;
            }

			if (p25GroupSetDetailedPageViewModel != null && p25GroupSetDetailedPageViewModel.P25GroupSetData != null)
            {
				// Change notification is switched off and _validationflag is set before the
				// combo's value is written back, and both are restored afterward. Any new combo
				// branch must sit between these lines.
				p25GroupSetDetailedPageViewModel.P25GroupSetData.FireRaisePropertyChange = false;
				p25GroupSetDetailedPageViewModel.P25GroupSetData._validationflag = true;

				if (comboBox.Name == "cmbEmerHomeGrp")
				{
					// Shared rule for several combos: the value is written back for any index
					// above 0, for index 0 only when the model value is non-null, and never for
					// index -1. Example: index 2 writes even a null model value, while index 0
					// with a null model value leaves the combo alone.
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedEmergencyHomeGroupData != null))
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedEmergencyHomeGroupData;
				}
				else if (comboBox.Name == "cmbPriority1Grp")
				{
					// This priority 1 combo uses its own rule. It writes for any index of 0 or
					// above, but only when the stored group name is non-null.
					if (comboBox.SelectedIndex >= 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriority1GroupName != null)
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriority1GroupName;
				}
				else if (comboBox.Name == "cmbPriority2Grp")
				{
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriority2GroupData != null))
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriority2GroupData;
				}
				else if (comboBox.Name == "cmbDynGrp")
				{
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedDynamicGroupData != null))
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedDynamicGroupData;
				}
				else if (comboBox.Name == "cmbMultiGrp")
				{
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedMultiGroupData != null))
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedMultiGroupData;
				}
				else if (comboBox.Name == "cmbPriorityTalkGrp")
				{
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriorityTalkGroupData != null))
						comboBox.SelectedValue = p25GroupSetDetailedPageViewModel.P25GroupSetData.SelectedPriorityTalkGroupData;
				}

				p25GroupSetDetailedPageViewModel.P25GroupSetData._validationflag = false;
				p25GroupSetDetailedPageViewModel.P25GroupSetData.FireRaisePropertyChange = true;
			}

			if (p25Group != null)
			{
				// The same suppress-and-restore bracket as above, this time on the group itself,
				// for the combos whose values belong to a single group.
				p25Group.FireRaisePropertyChange = false;
				p25Group._validationflag = true;

				// The detail and grid versions of a field share one model property, so
				// cmbInteLight and comb1 both read SelectedIntelligentLighting.
				if (comboBox.Name == "cmbInteLight" && p25Group.SelectedIntelligentLighting != null)
					comboBox.SelectedValue = p25Group.SelectedIntelligentLighting;
				else if (comboBox.Name == "cmbEncType" && p25Group.SelectedEncryptionType != null)
					comboBox.SelectedValue = p25Group.SelectedEncryptionType;
				else if (comboBox.Name == "comb1" && p25Group.SelectedIntelligentLighting != null)
					comboBox.SelectedValue = p25Group.SelectedIntelligentLighting;
				else if (comboBox.Name == "combMobileRadioOption1" && p25Group.SelectedEncryptionType != null)
					comboBox.SelectedValue = p25Group.SelectedEncryptionType;
				else if (comboBox.Name == "cmbVA" || comboBox.Name == "cmbvagrid")
				{
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0 && p25Group.SelectedVA != null))
						comboBox.SelectedValue = p25Group.SelectedVA;
				}
				else if (comboBox.Name == "comboChannelStrapping" || comboBox.Name == "cmbChannelTrapping")
				{
					// The two index tests together mean "index of 0 or above". The write happens
					// for any selected entry, even when SelectedChannelStrapping is null, and is
					// skipped only at -1.
					if (comboBox.SelectedIndex > 0 || (comboBox.SelectedIndex == 0))
						comboBox.SelectedValue = p25Group.SelectedChannelStrapping;
									}
				else if (comboBox.Name == "cmbTrunkedFrequencySet")
                {
					if (comboBox.SelectedValue != null)
					{
						// The stored set is written back when the combo holds a value that is not
						// a BaseSetViewModel, or holds a BaseSetViewModel on a global set. A
						// BaseSetViewModel choice on a non-global set is left in place, and a null
						// value is never overwritten.
						if (!(comboBox.SelectedValue is BaseSetViewModel) || (comboBox.SelectedValue is BaseSetViewModel && p25GroupSetDetailedPageViewModel.P25GroupSetData.IsGlobelSet))
							comboBox.SelectedValue = p25Group.TrunkedFrequencySet;
					}
                }
				else if (comboBox.Name == "combTrunkSet")
				{
					if (comboBox.SelectedValue != null)
					{
						if (!(comboBox.SelectedValue is BaseSetViewModel) || (comboBox.SelectedValue is BaseSetViewModel && p25GroupSetDetailedPageViewModel.P25GroupSetData.IsGlobelSet))
							comboBox.SelectedValue = p25Group.TrunkedFrequencySet;
					}
				}
				else if (comboBox.Name == "cmbTrunkedFrequencyChannel")
                {
                    // Channel combos are always set to the group's stored channel, with no index
                    // or null check.
                    comboBox.SelectedValue = p25Group.TrunkedFrequencyChannel;
                }
				else if (comboBox.Name == "combTrunkChannel")
				{
					comboBox.SelectedValue = p25Group.TrunkedFrequencyChannel;
				}

                // Restored in reverse order, so validation is cleared before change notification
                // is switched back on.
                p25Group._validationflag = false;
                p25Group.FireRaisePropertyChange = true;
            }
        }

        /// <summary>
        /// Text group event.
        /// </summary>
        /// <param name="sender">Object identtifier.</param>
        /// <param name="e">KeyEventArgs identifier.</param>
        private void P25GrpSetname_KeyDown(object sender, KeyEventArgs e)
        {
			// The key filter applies only on a global page. Otherwise every key reaches the set
			// name box.
			if (_currentScreenViewModel != null && this._currentScreenViewModel.IsPageGlobal)
			{
				// The listed keys are blocked outright, and the Shift pairs only when Shift is the
				// only modifier held. Keyboard.Modifiers must equal Shift exactly, so for example
				// Ctrl+Shift with the same key is not blocked here.
				if (e.Key == Key.Oem5 || e.Key == Key.Oem2 ||
					e.Key == Key.Divide || e.Key == Key.Multiply ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem1) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem2) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem7) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
					(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Oem5))
				{
					e.Handled = true;
				}
			}
        }

        /// <summary>
        /// This event is fired when something is dragged
        /// into the ListView.
        /// </summary>
		private void OnListViewDragEnter(object sender, DragEventArgs e)
		{
			// Every drag into the list is offered as a move, whatever data it carries.
			e.Effects = DragDropEffects.Move;
		}

        /// <summary>
        /// This event is fired when the user has dropped something into the ListView.
        /// </summary>
		private void OnListViewDrop(object sender, DragEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
			// Drops already refused with no effect are ignored.
			if ((e.Effects == DragDropEffects.None))
			{
				Logger.Debug(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)", "returned due to : e.Effects == DragDropEffects.None");
				Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
				return;
			}

			try
			{
				if (sender == P25GSListView)
				{
					// Only a P25Group payload is acted on. Any other data yields null and the drop
					// is ignored.
					P25Group droppedData = e.Data.GetData(typeof(P25Group)) as P25Group;

					if ((droppedData != null))
					{
						// While the drag manager still reports a drag, the drop is a reorder
						// inside the list. Only the view model's order is reset, and the item is
						// not removed.
						if ((this._dragMgr.IsDragInProgress))
						{
							if ((this._currentScreenViewModel != null))
							{
								this._currentScreenViewModel.ResetOrder();
							}

							Logger.Debug(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)", "returned due to : this._dragMgr.IsDragInProgress");
							Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
							return;
						}

						// Remove the dropped item from the list.
						ObservableCollection<P25Group> itemData = this.P25GSListView.ItemsSource as ObservableCollection<P25Group>;
						// The item is removed only when the list's ItemsSource is an
						// ObservableCollection<P25Group>. Removing an item the collection doesn't
						// hold leaves it unchanged.
						if (itemData != null)
							itemData.Remove(droppedData);
						if ((this._currentScreenViewModel != null))
						{
							// The order is reset after the removal, so it reflects the shortened
							// list.
							this._currentScreenViewModel.ResetOrder();
						}

					}
				}
			}
			catch (Exception ex)
			{
				// The message, inner exception and stack trace are logged, and the exception is
				// then rethrown to the caller.
				string msg = "Error in P25GroupSetDetailedPageView::OnListViewDrop()" + "\n"
							 + ex.Message + "\n" + "Inner Exception :\n" + ex.InnerException
							 + "\n" + "Stack Trace : \n" + ex.StackTrace;

				Logger.Log(RPMLogType.Error, "P25GroupSetDetailedPage", msg);

				Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
				throw;
			}

			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "OnListViewDrop(object sender, DragEventArgs e)");
		}

        /// <summary>
        /// Function to initialise components, also gets call when a node is selected
        /// </summary>
        /// <param name="vm"></param>
		public P25GroupSetDetailedPageView(P25GroupSet vm)
		{
			// This constructor sets DataContext straight to the given set. It skips the grid setup
			// and the Loaded hook of the parameterless constructor, so _currentScreenViewModel and
			// _dragMgr stay unset on this path.
			Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GroupSetDetailedPageView(P25GroupSet vm)");
			// The call to this method initializes the controls.
			this.InitializeComponent();
			// Set the DataContext.
			this.DataContext = vm;
			P25GSListViewViewToolBar();
			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GroupSetDetailedPageView(P25GroupSet vm)");
		}

		/// <summary>
		/// P25GS list view tool bar
		/// </summary>
		private void P25GSListViewViewToolBar()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GSListViewViewToolBar()");
			// The detail area is usable only when the list has items and one is selected. Example:
			// a list of three groups with no selection still disables it.
			if (P25GSListView.Items.Count == 0 || P25GSListView.SelectedItem == null)
			{
				// Both branches touch the same fifteen icons, so any new icon must be added to
				// both lists. Hidden keeps each icon's space in the layout, so the panel doesn't
				// shift when selection toggles.
				dckGrpOptionsDetails.IsEnabled = false;
				lblGroupDetails.IsEnabled = false;
				Info1.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon5.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon3.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon2.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon1.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon4.Visibility = System.Windows.Visibility.Hidden;
				rectMiscInfoIcon.Visibility = System.Windows.Visibility.Hidden;
				grdEncryptCallNo.Visibility = System.Windows.Visibility.Hidden;
				AlertToneRadioInfoIcon.Visibility = System.Windows.Visibility.Hidden;
				grdConvFallbackbyChannel.Visibility = System.Windows.Visibility.Hidden;
				ScanListMembrRadioInfoIcon.Visibility = System.Windows.Visibility.Hidden;
				LongNameToolTip.Visibility = System.Windows.Visibility.Hidden;
                Info161.Visibility = System.Windows.Visibility.Hidden;
                this.grdTrunkedFrequencySetIcon.Visibility = System.Windows.Visibility.Hidden;
                this.grdTrunkedFrequencyChannelIcon.Visibility = System.Windows.Visibility.Hidden;
                
			}
			else
			{
				dckGrpOptionsDetails.IsEnabled = true;
				lblGroupDetails.IsEnabled = true;
				Info1.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon5.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon3.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon2.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon1.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon4.Visibility = System.Windows.Visibility.Visible;
				rectMiscInfoIcon.Visibility = System.Windows.Visibility.Visible;
				AlertToneRadioInfoIcon.Visibility = System.Windows.Visibility.Visible;
				grdConvFallbackbyChannel.Visibility = System.Windows.Visibility.Visible;
                ScanListMembrRadioInfoIcon.Visibility = System.Windows.Visibility.Visible;
				grdEncryptCallNo.Visibility = System.Windows.Visibility.Visible;
				LongNameToolTip.Visibility = System.Windows.Visibility.Visible;
                Info161.Visibility = System.Windows.Visibility.Visible;
                this.grdTrunkedFrequencySetIcon.Visibility = System.Windows.Visibility.Visible;
                this.grdTrunkedFrequencyChannelIcon.Visibility = System.Windows.Visibility.Visible;                

            }

			Logger.TraceExitMethod(Logger.ScreenType.P25GroupsScreen, "P25GroupSetDetailedPageView", "P25GSListViewViewToolBar()");

		}

        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // The detail page's move and insert buttons pass straight to the grid's own handlers,
            // so both views share one reorder and insert path.
            this.P25groupGridView.BtnMoveDown_Click(sender, e);
        }

        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            this.P25groupGridView.BtnMoveUp_Click(sender, e);
        }

        private void DetailedInsert_Click(object sender, RoutedEventArgs e)
        {
            this.P25groupGridView.InsertRow(sender, e);
        }



		// Allows A-Z a -z 0-9
		private void txtGrpName_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// The input is accepted only when no character falls outside the allowed range. Spaces
			// and punctuation are rejected, and an empty input counts zero matches, so it passes.
			if (Regex.Matches(e.Text, "[^a-zA-Z0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
		}

		// Allows A-Z a -z 0-9
		private void txtLongName_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (Regex.Matches(e.Text, "[^a-zA-Z0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
		}

		// Allows  0-9
		private void txtGrpID_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// Digits only. Example: "7" is accepted, while "7a" or "-" is rejected.
			if (Regex.Matches(e.Text, "[^0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
		}

        /// <summary>
        /// This one is only allowed (A-Z a-z 0-9)
        /// </summary>
        private void P25GrpSetname_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (Regex.Matches(e.Text, "[^a-zA-Z0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

		// Allows  0-9
		private void txtKeyNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (Regex.Matches(e.Text, "[^0-9]").Count == 0)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
		}
		private void txtAGrpId_LostFocus(object sender, RoutedEventArgs e)
        {
            // An emptied field is put back to "0" when it loses focus, so the bound value is never
            // left blank.
            if (String.IsNullOrEmpty(this.txtAGrpId.Text))
            {
                this.txtAGrpId.Text = "0";
            }
        }
        private void SysID_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(this.SysID.txtDecBox.Text))
            {
                // Both the decimal and hex boxes of the SysID control are reset together, so the
                // two never disagree after an emptied field.
                this.SysID.txtDecBox.Text = "0";
                this.SysID.txtHexBox.Text = "0";
            }
        }

        private void txtKeyNo_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(this.txtKeyNo.Text))
            {
                this.txtKeyNo.Text = "0";
            }
        }


		/// <summary>
		/// Keeps the focus on the group set name while it has a validation error.
		/// </summary>
		private void P25GrpSetname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			var textBox = sender as TextBox;
			// The check is queued at ApplicationIdle, so it runs after the focus change and
			// binding validation have finished. A box still in error then takes focus back and
			// selects its text.
			Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
			{
				if (Validation.GetHasError(textBox))
				{
					e.Handled = true;
					textBox.Focus();
					textBox.SelectAll();
				}
			}), DispatcherPriority.ApplicationIdle);
		}

		private void Closing(object sender, DeactivationEventArgs closing)
		{
			try
			{

                // Unsubscribing first means this teardown runs once for each subscription made in
                // Loaded.
                if(this._currentScreenViewModel != null)
				{
					this._currentScreenViewModel.AttemptingDeactivation -= Closing;
					this._currentScreenViewModel.ViewModelDeactivate();
				}
				// The grid's data is detached first. The grid is then taken out of its panel,
				// unregistering its name there, and only when the panel still holds it. This guard
				// stops a second pass from removing it twice.
				this.P25groupGridView.DataSource = null;
				if (this.grdP25grpOptGridView.Children.Contains(P25groupGridView))
				{
					this.grdP25grpOptGridView.UnregisterName("P25groupGridView");
					this.grdP25grpOptGridView.Children.Remove(this.P25groupGridView);
				}
				this.DataContext = null;
			}
			catch (Exception ex)
			{
				// Errors during teardown are logged and not rethrown, so deactivation carries on.
				Logger.Error(Logger.ScreenType.P25GroupsScreen, "P25Group Set Detailed View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
			}
		}

    }
}
