/*
 * Code-behind for a P25 OTAR options screen built around an Infragistics keystore grid. The
 * constructor hides the grid's first field. On Loaded the view hooks its P25OTAROptionsViewModel's
 * deactivation and sets focus, and Closing unhooks, deactivates the model and clears the
 * DataContext. Space presses on text fields that use the key handler are discarded.
 */
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for P25OTAROptionsView.xaml
    /// </summary>
    public partial class P25OTAROptionsView : UserControl
    {
        P25OTAROptionsViewModel vm;
        public P25OTAROptionsView()
        {
            InitializeComponent();
            this.Loaded += P25OTAROptionsView_Loaded;
            // Runs after InitializeComponent, which creates KeystoreGrid, and needs at least one
            // field in the collection.
            KeystoreGrid.FieldCollection[0].Visibility = Visibility.Hidden;
        }

        void P25OTAROptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as P25OTAROptionsViewModel;
            vm.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                P25OTAROptionsViewModel vm = sender as P25OTAROptionsViewModel;
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other option views, errors here are logged under the P25 screen type.
                Logger.Error(Logger.ScreenType.P25, "P25 OTAR Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }       

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }


    }
}
