/*
 * Ties this options screen to its view model's lifetime: on Loaded it finds the view model,
 * subscribes to its deactivation event and sets focus; on deactivation it unsubscribes,
 * deactivates the view model and clears the DataContext, logging any exception instead of
 * rethrowing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;


namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for StealthModeOptionsView.xaml
    /// </summary>
    public partial class StealthModeOptionsView : UserControl
    {
        /// <summary>
        /// Null until Loaded runs; Closing checks it.
        /// </summary>
        StealthModeOptionsViewModel vm;

        #region Constructor(s)
        public StealthModeOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(StealthModeOptionsView_Loaded);
        }

        #endregion

        #region Function(s)

        void StealthModeOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vm = ViewModelLocator.LocateForView(this) as StealthModeOptionsViewModel;
            vm.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            RPMFocusManager.SetFocus();
        }

        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (vm != null)
                {
                    // Delegates compare by target and method, so this new instance removes the
                    // earlier subscription and later deactivation attempts no longer reach this
                    // view.
                    vm.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    vm.ViewModelDeactivate();
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.VIEW, "" + "Stealth Mode Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }

        #endregion

    }
}
