/*
 * Ties this mobile options screen to its view model's lifetime the same way: on Loaded it finds
 * the view model, subscribes to its deactivation event and sets focus; on deactivation it
 * unsubscribes, deactivates the view model and clears the DataContext, logging failures. A preview
 * key handler also blocks the Space key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for UnityXG100MobileOptionsView.xaml
    /// </summary>
    public partial class UnityXG100MobileOptionsView : UserControl
    {
        UnityXG100MobileOptionsViewModel vm;

        #region Constructor(s)
        public UnityXG100MobileOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(UnityXG100MobileOptionsView_Loaded);
        }
        #endregion

        #region Function(s)

        void UnityXG100MobileOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as UnityXG100MobileOptionsViewModel;
            vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            RPMFocusManager.SetFocus();
        }

        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                    // Clearing the DataContext detaches bindings from the deactivated view model.
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEW, "" + "Unity XG Mobile Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }

        /// <summary>
        /// Marking Space handled in the tunneling preview stage keeps it from reaching the target
        /// control, so no space is entered; every other key passes through unchanged.
        /// </summary>
        void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Space)
            {
                e.Handled = true; 
            }
        }

        #endregion
    }
}
