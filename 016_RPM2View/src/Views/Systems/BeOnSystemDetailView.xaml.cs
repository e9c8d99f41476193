/*
 * Code-behind for the BeOn system detail screen, tied to its view model through the view model
 * locator once the control has loaded. The Loaded handler finds the view model, hooks Closing to
 * its AttemptingDeactivation event and toggles the data's validation flag. Closing later
 * deactivates the view model and drops the DataContext. Text box handlers block Space key presses
 * and keep focus on a field whose binding reports an error, and the combo box handler reloads its
 * items and reselects the earlier item with change notification off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for BeOnSystemDetailView.xaml
    /// </summary>
    public partial class BeOnSystemDetailView :UserControl
    {
        /// <summary>
        /// Stays null until Loaded or ComboBox_Loaded finds a BeOnSystemDetailViewModel for this
        /// view, and every use checks for null first.
        /// </summary>
        private BeOnSystemDetailViewModel _currentScreenViewModel;

        #region --Constructors--
        public BeOnSystemDetailView()
        {
            InitializeComponent();
            
            this.Loaded += new RoutedEventHandler(BeOnSystemDetailView_Loaded);
        }     

        void BeOnSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            Sysname.Focus();
            _currentScreenViewModel = ViewModelLocator.LocateForView(this) as BeOnSystemDetailViewModel;
            RPMFocusManager.SetFocus();
            if (_currentScreenViewModel != null)
            {

                // Removing before adding keeps a single Closing subscription when Loaded fires
                // again, since the two delegates match on method and target.
                _currentScreenViewModel.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                _currentScreenViewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);

                if (_currentScreenViewModel.BeOnSystemData!=null)
                {
                    // The flag is set and then cleared in turn, so it ends false after each load.
                    _currentScreenViewModel.BeOnSystemData._validationFlag = true;
                    _currentScreenViewModel.BeOnSystemData._validationFlag = false;
                }
            }
        }
        #endregion

        #region--event functions--

        /// <summary>
        /// Pushes the typed text to the source first, so the error check below sees the result for
        /// the current text rather than the last committed value.
        /// </summary>
        private void Sysname_PreviewLostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            (sender as System.Windows.FrameworkElement).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();

            // Check if the current text box has any validation error, 
            // if yes then set the Handled property to true, so that lost focus event 
            // is not fired to the control which receives the input focus.
            if (System.Windows.Controls.Validation.GetHasError(sender as System.Windows.DependencyObject))
            {
                e.Handled = true;
                (sender as System.Windows.Controls.TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Marking Space presses handled at the preview stage stops the key from reaching the text
        /// box this handler is wired to.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }   

        /// <summary>
        /// Runs when the view model attempts deactivation: it calls ViewModelDeactivate, then
        /// clears the DataContext so the bindings let go of the view model; any exception is logged
        /// and not rethrown.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (this._currentScreenViewModel != null)
                {
                    _currentScreenViewModel.ViewModelDeactivate();
                }
                if (this != null && this.DataContext != null)
                {
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.XmlData, "BEON System Detail View", ex.Message.ToString(), ex.StackTrace.ToString());
            }        

        }

        /// <summary>
        /// Keeps the current selection, refreshes ItemsSource from its binding, then looks for that
        /// same object in the refreshed list by reference; if the refresh yields new objects, even
        /// ones with equal values, nothing matches and the selection is left as the refresh made
        /// it.
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox != null)
            {
                object selectedValue = comboBox.SelectedItem;
                BindingExpressionBase be = BindingOperations.GetBindingExpressionBase(comboBox, ComboBox.ItemsSourceProperty);
                be.UpdateTarget();
                if (selectedValue != null)
                {
                    foreach (object o in comboBox.ItemsSource)
                    {
                        if (o == selectedValue)
                        {
                            if (_currentScreenViewModel == null)
                            {
                                // Found here too when still unset, so the restore does not depend
                                // on the view's Loaded handler having run first.
                                _currentScreenViewModel = ViewModelLocator.LocateForView(this) as BeOnSystemDetailViewModel;
                            }
                            if (_currentScreenViewModel != null && _currentScreenViewModel.BeOnSystemData != null)
                            {
                                // Notification is switched off only around the reselect and back
                                // on after it, so restoring the earlier item runs with
                                // FireRaisePropertyChange false.
                                _currentScreenViewModel.BeOnSystemData.FireRaisePropertyChange = false;                                
                            }

                            comboBox.SelectedItem = o;

                            if (_currentScreenViewModel != null && _currentScreenViewModel.BeOnSystemData != null)
                            {
                                _currentScreenViewModel.BeOnSystemData.FireRaisePropertyChange = true;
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
