/*
 * Code-behind for a WPF control that edits one EDACS system and keeps its view model in step with
 * things that cannot be bound directly. The view model is looked up through Caliburn.Micro when
 * the control loads and is held in a field that every handler reads. Until it is found, the
 * selection handlers do nothing. The two system lists copy their multiple selections into view
 * model collections, and the scanned list also switches the remove button on or off. Deactivation
 * releases the view model, and combo boxes reselect their item after their item source is
 * refreshed.
 */
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static RPM2_Utilities.Logger;
using static RPM2_Utilities.Translator;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for EDACSSystemDetailView.xaml
    /// </summary>
    public partial class EDACSSystemDetailView : UserControl
    {
        /// <summary>
        /// Null until the Loaded handler, or a combo box's Loaded handler, finds it through the
        /// locator, so each handler checks it for null before use.
        /// </summary>
        EDACSSystemDetailViewModel _currentScreenViewModel;

        public EDACSSystemDetailView()
        {

            InitializeComponent();


            this.Loaded += new RoutedEventHandler(EDACSSystemDetailView_Loaded);
            EDACSSystemDetailScroll.ScrollToTop();

            this.Unloaded += new RoutedEventHandler(EDACSSystemDetailView_Unloaded);

            // When the list box's selection changes, put the selected items into the select group selection list in
            // the view model so that we can disable the add button based on the selection in the original list and
            // the list on the right (select group).
            this.listSystesmBeingScanned.SelectionChanged += listSystesmBeingScanned_SelectionChanged;
            // A multiple selection cannot be bound, so both handlers copy SelectedItems into view
            // model collections by hand.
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
                _currentScreenViewModel.EDACSSystemData.SelectedSystemsNotBeingScanned.Clear();
                // The list is cleared and rebuilt from the whole current selection rather than
                // from the added and removed items, so it always matches the list box exactly.
                foreach (object item in listSystesmNotBeingScanned.SelectedItems)
                {
                    _currentScreenViewModel.EDACSSystemData.SelectedSystemsNotBeingScanned.Add(item);
                }
            }
        }

        void listSystesmBeingScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null != _currentScreenViewModel)
            {
                _currentScreenViewModel.EDACSSystemData.SelectedSystemsScannedandProtected.Clear();
                ListBox sourceList = sender as ListBox;
                if (null != sourceList)
                {
                    // Every selected item must be a KeyValuePair<string, bool>; any other item
                    // type makes this cast throw.
                    foreach (System.Collections.Generic.KeyValuePair<string, bool> item in sourceList.SelectedItems)
                    {
                        // Only entries whose Value is false are copied, and a key already present
                        // is skipped. For example, selecting ("A", false) and ("B", true) copies
                        // only A.
                        if (!item.Value &&
                            !_currentScreenViewModel.EDACSSystemData.SelectedSystemsScannedandProtected.ContainsKey(item.Key))
                        {
                            _currentScreenViewModel.EDACSSystemData.SelectedSystemsScannedandProtected.Add(item.Key, item.Value);
                        }
                    }
                }
                // The button is enabled only when at least one eligible entry is selected and the
                // scanned list is not empty, so selecting only entries whose Value is true leaves
                // it disabled.
                if (_currentScreenViewModel.EDACSSystemData.SelectedSystemsScannedandProtected.Count > 0 &&
                    _currentScreenViewModel.EDACSSystemData.SystemsScannedandProtected.Count > 0)
                {
                    this.RemoveFromScanList.IsEnabled = true;
                }
                else
                {
                    this.RemoveFromScanList.IsEnabled = false;
                }
            }
        }

        private void EDACSSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            // If 'as' yields null because the type does not match, the wiring below is skipped,
            // but focus and scrolling still happen.
            _currentScreenViewModel = Caliburn.Micro.ViewModelLocator.LocateForView(this) as EDACSSystemDetailViewModel;
            if (null != _currentScreenViewModel)
            {
                // Removing the handler before adding it keeps a single Closing subscription if
                // Loaded runs more than once.
                _currentScreenViewModel.AttemptingDeactivation -= Closing;
                _currentScreenViewModel.AttemptingDeactivation += Closing;
                _currentScreenViewModel.EDACSSystemData.SelectedSystemsNotBeingScanned.CollectionChanged += SelectedSystemsNotBeingScanned_CollectionChanged;
            }
            
            Sysname.Focus();
            RPM2_Utilities.RPMFocusManager.SetFocus();

            //Scroll view to top
            EDACSSystemDetailScroll.ScrollToTop();
        }

        void SelectedSystemsNotBeingScanned_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if(null != _currentScreenViewModel)
            {
                // The property is assigned to itself so that its setter runs again each time the
                // not-scanned selection changes.
                _currentScreenViewModel.AddButtonEnable = _currentScreenViewModel.AddButtonEnable;
            }
        }

        private void EDACSSystemDetailView_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Space as handled in the preview phase stops the key before the control that
            // raised it processes it, so no space can be typed there.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #region For Preventing use of default value in empty Name Text box

        /// <summary>
        /// The text is pushed into the source at once so that validation runs before focus leaves.
        /// If the binding then reports an error, handling the event cancels the focus change and
        /// selects the text, so the user stays in the field until it is valid.
        /// </summary>
        private void Sysname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            (sender as System.Windows.FrameworkElement).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
            if (System.Windows.Controls.Validation.GetHasError(sender as System.Windows.DependencyObject))
            {
                e.Handled = true;
                (sender as System.Windows.Controls.TextBox).SelectAll(); 
            }
        }



        #endregion

        #region "Help Doc"
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the help file path built by CommonFunctionalities at the topic given by the
            // translated string for this key.
            System.Windows.Forms.Help.ShowHelp(null, CommonFunctionalities.HelpFilePath("RPM2.chm"), Translator.Translate.Translate("ConvPriHelpDocName").ToString());
        }
        #endregion

        /// <summary>
        /// Handles what happens when the screen closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs closing)
        {
            try
            {
                // The view model is deactivated first, and then DataContext is cleared so the
                // control no longer binds to it. Any exception is logged under the EDACS system
                // screen type instead of being rethrown.
                if (null != _currentScreenViewModel)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                Error(ScreenType.EDACSSystem, "Edacs System Details View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }

        #region Select First Item from combobox, if ItemSource is null then it will takes some time, this issue show up only on remote desktop
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox targetComboBox = (ComboBox)sender;
            if (null != targetComboBox)
            {
                // The current selection is captured before the ItemsSource binding is refreshed
                // from its source, so it can be put back afterwards.
                object objectComboBox = targetComboBox.SelectedItem;
                System.Windows.Data.BindingExpressionBase be = System.Windows.Data.BindingOperations.GetBindingExpressionBase(targetComboBox, ComboBox.ItemsSourceProperty);
                be.UpdateTarget();
                if (null != objectComboBox)
                {
                    foreach (var item in targetComboBox.ItemsSource)
                    {
                        // The == operator on object compares references, so only the same instance
                        // is reselected; an equal but separate object never matches.
                        if (item == objectComboBox)
                        {
                            // This covers the case where the view's own Loaded handler has not yet
                            // stored the view model.
                            if (null == _currentScreenViewModel)
                            {
                                _currentScreenViewModel = (EDACSSystemDetailViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
                            }
                            if (null != _currentScreenViewModel.EDACSSystemData)
                            {
                                // FireRaisePropertyChange is off only while the old item is
                                // reselected and is switched back on right after, provided the
                                // data object exists.
                                _currentScreenViewModel.EDACSSystemData.FireRaisePropertyChange = false;
                            }
                            targetComboBox.SelectedItem = item;
                            if (null != _currentScreenViewModel.EDACSSystemData)
                            {
                                _currentScreenViewModel.EDACSSystemData.FireRaisePropertyChange = true;
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
