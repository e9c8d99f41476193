/*
 * Code-behind for a WPF user control that edits an EDACS IP system and keeps the view model in
 * step with selections that cannot be bound. On load it finds its view model through Caliburn
 * Micro's ViewModelLocator, then subscribes to the view model's deactivation and to changes in the
 * selected not-scanned systems. The two list-box selection handlers copy the current
 * multi-selection into view-model collections and set whether the remove button is enabled. On
 * deactivation the view model is deactivated and the DataContext is cleared. Combo boxes refresh
 * their items source when they load and reselect the item they had before.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_ViewModel;
using static RPM2_Utilities.Translator;
using DataPresenter = System.Windows.Data;
using RPM2_Utilities;

namespace RPM2_View.Views.Systems
{
    public partial class EDACSIPSystemDetailView : UserControl
    {
        #region Fields

        /// <summary>
        /// Set when the control loads, or earlier by ComboBox_Loaded if that runs first; the
        /// handlers that read it do nothing while it is null.
        /// </summary>
        private EDACSIPSystemDetailViewModel _currentScreenViewModel;

        #endregion Fields

        #region Contructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EDACSIPSystemDetailView()
        {
            InitializeComponent();
            this.Loaded += EDACSIPSystemDetailView_Loaded;
            listSystesmBeingScanned.SelectionChanged += listSystesmBeingScanned_SelectionChanged;
            listSystesmNotBeingScanned.SelectionChanged += listSystesmNotBeingScanned_SelectionChanged;
        }

        /// <summary>
        /// The view model's systems to add follow the selection of the not-scanned list (a multiple
        /// selection cannot be bound).
        /// </summary>
        void listSystesmNotBeingScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null != _currentScreenViewModel)
            {
                // Clearing and then refilling makes the collection match the list's selection
                // exactly; each Clear and Add raises CollectionChanged, which reaches
                // SelectedSystemsNotBeingScanned_CollectionChanged.
                _currentScreenViewModel.EDACSIPSystemData.SelectedSystemsNotBeingScanned.Clear();
                foreach (object item in listSystesmNotBeingScanned.SelectedItems)
                {
                    _currentScreenViewModel.EDACSIPSystemData.SelectedSystemsNotBeingScanned.Add(item);
                }
            }
        }

        #region EventHandler

        private void listSystesmBeingScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_currentScreenViewModel != null)
            {
                _currentScreenViewModel.EDACSIPSystemData.SelectedSystemsScannedandProtected.Clear();
                // The sender must be a ListBox whose items are KeyValuePair<string, bool>, because
                // each selected item is cast to that type.
                foreach (KeyValuePair<string, bool> item in (sender as ListBox).SelectedItems)
                {
                    // Only entries whose Value is false are copied, and repeated keys are skipped;
                    // selecting {"A", false} and {"B", true} leaves only "A" in the dictionary.
                    if (!item.Value && !_currentScreenViewModel.EDACSIPSystemData.SelectedSystemsScannedandProtected.ContainsKey(item.Key))
                    {
                        _currentScreenViewModel.EDACSIPSystemData.SelectedSystemsScannedandProtected.Add(item.Key, item.Value);
                    }
                }

                // Remove is enabled only when at least one selected entry passed the filter and
                // the full scanned list is not empty, so a selection made up only of true-valued
                // entries leaves it disabled.
                if (_currentScreenViewModel.EDACSIPSystemData.SelectedSystemsScannedandProtected.Count > 0 && _currentScreenViewModel.EDACSIPSystemData.SystemsScannedandProtected.Count > 0)
                {
                    RemoveFromScanList.IsEnabled = true;
                }
                else
                {
                    RemoveFromScanList.IsEnabled = false;
                }
            }
        }

        private void EDACSIPSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as EDACSIPSystemDetailViewModel;

            if (_currentScreenViewModel != null)
            {
                // Removing the handler before adding it means it stays attached once, even if
                // Loaded fires again when the control re-enters the visual tree.
                _currentScreenViewModel.AttemptingDeactivation -= Closing;
                // Add handler for deactivating event.
                _currentScreenViewModel.AttemptingDeactivation += Closing;
                // Lets the add button's state follow every change in the not-scanned selection.
                _currentScreenViewModel.EDACSIPSystemData.SelectedSystemsNotBeingScanned.CollectionChanged += SelectedSystemsNotBeingScanned_CollectionChanged;
            }

            Sysname.Focus();
            RPMFocusManager.SetFocus();
        }

        /// <summary>
        /// CollectionChanged of SelectedSystemsNotBeingScanned collection
        /// </summary>
        /// <param name="sender">Object of the sender</param>
        /// <param name="e">Arguments</param>
        private void SelectedSystemsNotBeingScanned_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_currentScreenViewModel != null)
            {
                // Assigning the property its own value runs its setter again without changing it,
                // so any change notification the setter raises reaches the bound button.
                _currentScreenViewModel.AddButtonEnable = _currentScreenViewModel.AddButtonEnable;
            }
        }

        /// <summary>
        /// Handles Preview Key Down
        /// </summary>
        /// <param name="sender">sender parameter</param>
        /// <param name="e">EventArgs parameter</param>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking space as handled stops text boxes that use this handler from receiving
            // spaces; all other keys pass through.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pushes the typed text to the source when focus is about to leave, so validation runs
        /// against the new value.
        /// </summary>
        private void Sysname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            (sender as FrameworkElement).GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (Validation.GetHasError(sender as DependencyObject))
            {
                // Handling the focus change keeps focus in the box while its value is invalid,
                // with the text selected for correction.
                e.Handled = true;
                (sender as TextBox).SelectAll();
            }
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the compiled help file with no parent window, at the topic named by the
            // translated resource key.
            System.Windows.Forms.Help.ShowHelp(null, CommonFunctionalities.HelpFilePath("RPM2.chm"), Translate.Translate("ConvPriHelpDocName").ToString());
        }
        #endregion EventHandler

        #region Methods

        /// <summary>
        ///  occurs when the content being displayed by the System View is closing
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            // Exceptions during deactivation are logged instead of thrown, so closing the screen
            // goes ahead.
            try
            {
                if (_currentScreenViewModel != null)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                // Clearing the DataContext detaches this view's bindings from the view model.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.Systems, "EdacsIP System Detail View", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Loaded event handler for Combo boxes
        /// For proper loading of CPS data or System data
        /// selected item is stored temporarily, combobox itemsource is
        /// updates and new item is selected
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event arguments</param>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var cb = (ComboBox)sender;
            if (cb != null)
            {
                // The selection is captured before the refresh because updating the items source
                // can reset it.
                var lastSelectedItem = cb.SelectedItem;
                var itemsSourceBindingExpression = DataPresenter.BindingOperations.GetBindingExpressionBase(cb, ComboBox.ItemsSourceProperty);
                if (itemsSourceBindingExpression != null)
                {
                    itemsSourceBindingExpression.UpdateTarget();
                }
                if (lastSelectedItem != null)
                {
                    foreach (var item in cb.ItemsSource)
                    {
                        // Comparison is by reference, so the item is reselected only if the same
                        // instance is still in the refreshed source; otherwise the combo box keeps
                        // whatever selection the refresh left.
                        if (item == lastSelectedItem)
                        {
                            if (_currentScreenViewModel == null)
                            {
                                // Covers the case where this handler runs before the control's
                                // Loaded handler has located the view model.
                                _currentScreenViewModel = ViewModelLocator.LocateForView(this) as EDACSIPSystemDetailViewModel;
                            }
                            if (_currentScreenViewModel.EDACSIPSystemData != null)
                            {
                                //The following code is required to avoid the firing of BindingName=xxx Display Validation Warning Message in combo box
                                _currentScreenViewModel.EDACSIPSystemData.FireRaisePropertyChange = false;
                            }
                            // The reselection happens while FireRaisePropertyChange is false, and
                            // the flag is set back to true straight afterwards.
                            cb.SelectedItem = item;
                            if (_currentScreenViewModel.EDACSIPSystemData != null)
                            {
                                //The following code is required to avoid the firing of BindingName=xxx Display Validation Warning Message in combo box
                                _currentScreenViewModel.EDACSIPSystemData.FireRaisePropertyChange = true;
                            }
                            // Stops at the first matching item.
                            break;
                        }
                    }
                }
            }
        }
        #endregion Methods
        #endregion Contructors
    }
}
