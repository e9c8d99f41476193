/*
 * Code-behind for a WPF user control that edits a P25 trunk system; it works on the view model
 * found through ViewModelLocator and caches it in _viewModel. List boxes copy their multiple
 * selections into view-model collections, and the Remove button is enabled or disabled to match.
 * Loaded subscribes the WAN combo handlers and Unloaded removes them. Loaded also defaults empty
 * ID boxes to "0" and disables fields when the data is not editable. Text boxes filter keystrokes,
 * and on view-model deactivation Closing detaches the preferred system table and clears the
 * DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.Generic;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_View.CustomControl;
using Infragistics.DragDrop;
using System.Collections.Specialized;
using System.Collections;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for P25TrunkSystemDetailsView.xaml
    /// </summary>
    public partial class P25TrunkSystemDetailsView : UserControl
    {
        //the private viewmodel
        P25TrunkSystemDetailsViewModel _viewModel = null;

        /// <summary>
        /// Re-entrancy guard for PreferenceTableCombo_SelectionChanged: it is false only while that
        /// handler puts the previous selection back, so the nested SelectionChanged call just sets
        /// it to true and does not raise MoreComboBoX again.
        /// </summary>
        bool handleSelection = true;

        //constructor
        public P25TrunkSystemDetailsView()
        {
            InitializeComponent();
            // Subscribed once here and never removed; the handler does nothing until _viewModel
            // has been set by Loaded or another handler.
            listSystesmNotBeingScanned.SelectionChanged += listSystesmNotBeingScanned_SelectionChanged;

            // Hides the table control's editing buttons, then its first field, so the table starts
            // out with these hidden.
            PrefferedSystemTable.BrowseButtonVisibility = Visibility.Collapsed;
            PrefferedSystemTable.UpdateOrderButtonVisibility = Visibility.Collapsed;
            PrefferedSystemTable.MoreComboEditorVisibility = Visibility.Collapsed;
            PrefferedSystemTable.MoveDownButtonVisibility = Visibility.Collapsed;
            PrefferedSystemTable.MoveUpButtonVisibility = Visibility.Collapsed;
            PrefferedSystemTable.FieldCollection[0].Visibility = Visibility.Collapsed;

            //subscribe the loaded event
            this.Loaded += P25TrunkSystemDetailsView_Loaded;
            // Loaded calls ScrollToTop again, so the control also starts at the top each time it
            // is loaded.
            P25TrunkSystemDetailScroll.ScrollToTop();
            this.Unloaded += P25TrunkSystemDetailsView_Unloaded;

            listSystesmBeingScanned.SelectionChanged += new SelectionChangedEventHandler(listSystesmBeingScanned_SelectionChanged);
        }

        /// <summary>
        /// Only refreshes the cached view model, so later handlers that read _viewModel without
        /// locating it find a current instance.
        /// </summary>
        private void listSystesmBeingScanned_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;

        }

        void listSystesmBeingScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The copied set is rebuilt from scratch on every selection change, so deselected
            // items drop out of it.
            _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;
            if (_viewModel != null)
            {
                _viewModel.P25TrunkSystemData.SelectedSystemsScannedandProtected.Clear();
                // Each selected item is cast to KeyValuePair<string, bool>, so the list box items
                // must be of that type. Only pairs whose Value is false are copied, and
                // ContainsKey prevents adding a key twice. Example: selecting {"A", false} and
                // {"B", true} copies only "A".
                foreach (KeyValuePair<string, bool> structure in ((ListBox)sender).SelectedItems)
                {
                    if (!structure.Value && !_viewModel.P25TrunkSystemData.SelectedSystemsScannedandProtected.ContainsKey(structure.Key))
                    {
                        _viewModel.P25TrunkSystemData.SelectedSystemsScannedandProtected.Add(structure.Key, structure.Value);
                    }
                }

                // Remove is enabled only when at least one item was copied and the full scanned
                // list is not empty; selecting only pairs whose Value is true leaves it disabled.
                if (_viewModel.P25TrunkSystemData.SelectedSystemsScannedandProtected.Count > 0 && _viewModel.P25TrunkSystemData.SystemsScannedandProtected.Count > 0)
                {
                    RemoveFromScanList.IsEnabled = true;
                }
                else
                {
                    RemoveFromScanList.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Paired with the subscriptions in Loaded so repeated load and unload cycles do not stack
        /// handlers. Removing a newly created delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        void P25TrunkSystemDetailsView_Unloaded(object sender, RoutedEventArgs e)
        {
            WANwtwork.SelectionChanged -= new SelectionChangedEventHandler(WANwtwork_SelectionChanged);
            HWANwtwork.SelectionChanged -= new SelectionChangedEventHandler(HWANwtwork_SelectionChanged);
        }

        void HWANwtwork_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;
            if (_viewModel != null)
            {
                // Changing the home WAN selection clears the home AAC fields in the data object.
                _viewModel.P25TrunkSystemData.ClearHomeP25WANAACFields();
            }
        }

        void WANwtwork_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;
            if (_viewModel != null)
            {
                // Changing the WAN selection clears the matching AAC fields.
                _viewModel.P25TrunkSystemData.ClearP25WANAACFields();
            }
        }

        //loaded event
        void P25TrunkSystemDetailsView_Loaded(object sender, RoutedEventArgs e)
        {
            //set focus to text box
            Sysname.Focus();

            RPMFocusManager.SetFocus();
            P25TrunkSystemDetailScroll.ScrollToTop();
            // The LostFocus handlers ignore their arguments, so calling them with nulls applies
            // the "0" defaults to empty ID boxes as soon as the view loads.
            FNELID_LostFocus(null, null);
            SysRFSSID_LostFocus(null, null);
            SiteID_LostFocus(null, null);
            SysNAC_LostFocus(null, null);
            //subscribe the following drop down changes
            WANwtwork.SelectionChanged += new SelectionChangedEventHandler(WANwtwork_SelectionChanged);
            HWANwtwork.SelectionChanged += new SelectionChangedEventHandler(HWANwtwork_SelectionChanged);

            _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;
            if (_viewModel != null)
            {
                _viewModel.P25TrunkSystemData.SelectedSystemsNotBeingScanned.CollectionChanged += SelectedSystemsNotBeingScanned_CollectionChanged;
                // Removing before adding keeps exactly one Closing subscription when Loaded runs
                // more than once.
                _viewModel.AttemptingDeactivation -= Closing;
                _viewModel.AttemptingDeactivation += Closing;
                // With non-editable data the phone call setting and every band limit text box are
                // disabled.
                if (!_viewModel.P25TrunkSystemData.IsEditable)
                {
                    PhoneCallSet.IsEnabled = false;
                    VHFLowTxt.IsEnabled = false;
                    UHFLowTxt.IsEnabled = false;
                    VHFHighTxt.IsEnabled = false;
                    UHFHighTxt.IsEnabled = false;
                    SevenMLowTxt.IsEnabled = false;
                    SevenMHighTxt.IsEnabled = false;
                    EightMLowTxt.IsEnabled = false;
                    EightMhighTxt.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// The view model's systems to add follow the selection of the not-scanned list (a multiple
        /// selection cannot be bound).
        /// </summary>
        void listSystesmNotBeingScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null != _viewModel)
            {
                // Clear and each Add raise CollectionChanged, so
                // SelectedSystemsNotBeingScanned_CollectionChanged runs once for the reset and
                // once per added item.
                _viewModel.P25TrunkSystemData.SelectedSystemsNotBeingScanned.Clear();
                foreach (object item in listSystesmNotBeingScanned.SelectedItems)
                {
                    _viewModel.P25TrunkSystemData.SelectedSystemsNotBeingScanned.Add(item);
                }
            }
        }

        void SelectedSystemsNotBeingScanned_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (_viewModel != null)
            {

                if (listSystesmNotBeingScanned.SelectedItems != null)
                {
                    // A snapshot of the current selection is handed to the view model, which uses
                    // it to decide the Add button state.
                    List<object> systemsNotBeingScanned = listSystesmNotBeingScanned.SelectedItems.OfType<object>().ToList();
                    _viewModel.AddButtonDisableMethod(systemsNotBeingScanned);
                }

                _viewModel.AddButtonEnable = _viewModel.AddButtonEnable;

                // Disabling is repeated here, on every selection change, for another group of band
                // and name controls when the data is not editable.
                if (!_viewModel.P25TrunkSystemData.IsEditable)
                {
                    PhoneCallSet.IsEnabled = false;
                    VHFLow.IsEnabled = false;
                    UHFLow.IsEnabled = false;
                    VHFHigh.IsEnabled = false;
                    NineMLow.IsEnabled = false;
                    NineMhigh.IsEnabled = false;
                    SysLongname.IsEnabled = false;
                }
            }

        }


        /// <summary>
        /// Keep the focus on the text box and select its text while it has a validation error
        /// </summary>
        private void Sysname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (Validation.GetHasError(sender as DependencyObject))
            {
                // Handling the preview event cancels the focus change, so the user stays in the
                // invalid box with its text selected.
                e.Handled = true;
                (sender as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// To check only numeric input and "."
        /// </summary>
        /// <param name="e"></param>
        private void CheckIsNumeric(TextCompositionEventArgs e)
        {
            int Num;
            // A keystroke such as "7" parses and is accepted, "." is let through, and any other
            // text such as "a" or "-" is blocked.
            if (!int.TryParse(e.Text, out Num))
            {
                if (e.Text != ".")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// txt input allows only numeric data
        /// </summary>
        private void txtTxFreq_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any text box that uses this handler accepts only digits and ".".
            CheckIsNumeric(e);
        }

        /// <summary>
        /// Set NAC values to default, if they are empty
        /// </summary>
        private void SysNAC_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(SysNAC.txtDecBox.Text))
            {
                // The decimal and hex boxes are set together so the paired display stays
                // consistent.
                SysNAC.txtDecBox.Text = "0";
                SysNAC.txtHexBox.Text = "0";
            }
        }

        /// <summary>
        /// Set RFSSID values to default, if they are empty
        /// </summary>
        private void SysRFSSID_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(SysRFSSID.txtDecBox.Text))
            {
                SysRFSSID.txtDecBox.Text = "0";
                SysRFSSID.txtHexBox.Text = "0";
            }
        }

        /// <summary>
        /// Set SiteID values to default, if they are empty
        /// </summary>
        private void SiteID_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(SiteID.txtDecBox.Text))
            {
                SiteID.txtDecBox.Text = "0";
                SiteID.txtHexBox.Text = "0";
            }
        }

        /// <summary>
        /// Set FNELID values to default, if they are empty
        /// </summary>
        private void FNELID_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(FNELID.txtDecBox.Text))
            {
                FNELID.txtDecBox.Text = "0";
                FNELID.txtHexBox.Text = "0";
            }
        }

        // txt input does not allow the entry of spaces
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key as handled stops the space from reaching the text box.
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// Raised with the chosen item's string as the sender, so subscribers read the choice from
        /// sender rather than from the combo.
        /// </summary>
        public event SelectionChangedEventHandler MoreComboBoX;
        private void PreferenceTableCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (handleSelection)
            {
                if (MoreComboBoX != null)
                {
                    // The selected item is read from PreferenceTableCombo itself, not from sender.
                    this.MoreComboBoX(PreferenceTableCombo.SelectedItem.ToString(), e);
                }
                ComboBox combo = (ComboBox)sender;
                // After the event is raised the combo goes back to its previous item, or to none
                // on the first pick, so a choice only fires the event and does not stay selected.
                // Example: moving from X to Y raises the event with "Y", then setting X re-enters
                // with the flag false, which only resets the flag.
                handleSelection = false;
                if (e.RemovedItems.Count > 0)
                    combo.SelectedItem = e.RemovedItems[0];
                else
                    combo.SelectedItem = null;
            }
            else
                handleSelection = true;
        }

        /// <summary>
        /// Runs when the view model raises AttemptingDeactivation. The view model is deactivated
        /// first, then the table's data source is cleared and the table is taken out of the grid
        /// and its name scope, and the DataContext is released. Any exception is logged and not
        /// rethrown, so closing goes on.
        /// </summary>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_viewModel != null)
                {
                    _viewModel.ViewModelDeactivate();
                }

                PrefferedSystemTable.DataSource = null;
                if (grdPrefferedSystemTable.Children.Contains(PrefferedSystemTable))
                {
                    grdPrefferedSystemTable.UnregisterName("PrefferedSystemTable");
                    grdPrefferedSystemTable.Children.Remove(PrefferedSystemTable);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                //catch the exception, dispose and close the view
                Logger.Error(Logger.ScreenType.Server, "P25 Trunk System Detail View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        #region ComboEdit loading

        /// <summary>
        /// ComboEdit_Loaded
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            //Get the combo box obejct that raised the event
            ComboBox cmb = (ComboBox)sender;
            if (cmb != null)
            {
                //get the current selection
                object selectedOrder = cmb.SelectedItem;
                //update target
                var bindingExpr = BindingOperations.GetBindingExpressionBase(cmb, ItemsControl.ItemsSourceProperty);
                // Refreshes ItemsSource from its binding, which can replace the items; the old
                // selection is then matched by reference to put it back.
                bindingExpr.UpdateTarget();
                if (selectedOrder != null)
                {
                    foreach (object fred in cmb.ItemsSource)
                    {
                        //find the selected index and repopulate the combo box
                        if (fred == selectedOrder)
                        {
                            if (_viewModel == null)
                            {
                                // The view model is located lazily here because this can run
                                // before the cached field has been set.
                                _viewModel = ViewModelLocator.LocateForView(this) as P25TrunkSystemDetailsViewModel;
                            }

                            if (_viewModel.P25TrunkSystemData != null)
                            {
                                // The data object's FireRaisePropertyChange flag is off only while
                                // the selection is restored and is switched back on right after.
                                _viewModel.P25TrunkSystemData.FireRaisePropertyChange = false;
                            }

                            cmb.SelectedItem = fred;

                            if (_viewModel.P25TrunkSystemData != null)
                            {
                                _viewModel.P25TrunkSystemData.FireRaisePropertyChange = true;
                            }
                            // Only the first reference match is restored.
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
