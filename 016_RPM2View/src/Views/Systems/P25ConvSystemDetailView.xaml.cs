/*
 * Code-behind for a WPF screen that edits a P25 conventional system. On load it finds its view
 * model through Caliburn.Micro's ViewModelLocator, hooks the view model's deactivation event and
 * focuses the system-name box. On deactivation the view model cleans up, the DataContext is
 * cleared, and any failure is logged. Keyboard handlers hold focus on an invalid name and block
 * Space. Combo boxes refresh their items on load and restore the previous selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RPM2_ViewModel;
using RPM2_View.Views;
using RPM2_Utilities;
using Caliburn.Micro;

namespace RPM2_View.Views.Systems
{
    /// <summary>
    /// Interaction logic for P25ConvSystemDetailView.xaml
    /// </summary>
    public partial class P25ConvSystemDetailView : UserControl
    {
        P25ConvSystemDetailViewModel vm;
        public P25ConvSystemDetailView()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(P25ConvSystemDetailView_Loaded);
        }
        void P25ConvSystemDetailView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = (P25ConvSystemDetailViewModel)ViewModelLocator.LocateForView(this);

            if (vm != null)
            {
                // Removing the handler before adding it keeps repeated Loaded events from
                // attaching Closing more than once.
                vm.AttemptingDeactivation -= Closing;
                vm.AttemptingDeactivation += Closing;
            }

            Sysname.Focus();
            RPMFocusManager.SetFocus();
        }
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    vm.ViewModelDeactivate();
                }
                // Clearing the DataContext detaches the bindings from the view model once it has
                // been deactivated.
                this.DataContext = null;

            }
            catch (Exception err)
            {

                Logger.Error(Logger.ScreenType.Systems, "P25 Conv System Detail View", new[]
                    {
                        err.Message.ToString(),
                        err.StackTrace.ToString(),
                     });
            }
        }
        private void Sysname_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // While the bound value fails validation, handling the event cancels the focus change,
            // and selecting all the text lets the user retype it.
            if (Validation.GetHasError(sender as DependencyObject))
            {
                e.Handled = true;
                (sender as TextBox).SelectAll();
            }
        }
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handling Space in the preview stage stops the key before the text box inserts a
            // space.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

        }
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox != null)
            {
                // The selection is captured before UpdateTarget re-reads ItemsSource, because the
                // refresh can reset SelectedItem.
                object selectedItem = comboBox.SelectedItem;
                BindingExpressionBase bindingExpressionBase = BindingOperations.GetBindingExpressionBase(comboBox, ComboBox.ItemsSourceProperty);
                bindingExpressionBase.UpdateTarget();

                if (selectedItem != null)
                {
                    foreach (object item in comboBox.ItemsSource)
                    {
                        // This is a reference comparison, so a refreshed list that holds new
                        // instances restores nothing.
                        if (item == selectedItem)
                        {
                            if (vm == null)
                            {
                                vm = (P25ConvSystemDetailViewModel)ViewModelLocator.LocateForView(this);
                            }
                            if (vm.P25ConvSystemData != null)
                            {
                                // FireRaisePropertyChange is turned off around the reassignment
                                // and set back to true afterwards.
                                vm.P25ConvSystemData.FireRaisePropertyChange = false;
                            }

                            comboBox.SelectedItem = item;
                            if (vm.P25ConvSystemData == null)
                            {
                                break;
                            }
                            vm.P25ConvSystemData.FireRaisePropertyChange = true;
                            break;
                        }
                    }
                }
            }
        }
    }
}
