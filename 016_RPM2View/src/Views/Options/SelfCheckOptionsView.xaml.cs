/*
 * Code-behind for the self-check options screen. Once loaded, it finds its view model and
 * subscribes to that model's deactivation, which unhooks the handler, releases bindings and clears
 * the DataContext. Text inputs wired to the key handler ignore the Space key.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using UserControl = System.Windows.Controls.UserControl;

namespace RPM2_View.Views.Options
{
    /// <summary>
    ///     Interaction logic for SelfCheckOptionsView.xaml.
    /// </summary>
    public partial class SelfCheckOptionsView : UserControl
    {
        /// <summary>
        /// Stays null until Loaded fires, which is why Closing checks it.
        /// </summary>
        private SelfCheckOptionsViewModel vmSelfCheckOptions;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public SelfCheckOptionsView()
        {
            InitializeComponent();
            // The view-model lookup waits for Loaded rather than running here.
            Loaded += SelfCheckOptionsView_Loaded;
        }

        private void SelfCheckOptionsView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            vmSelfCheckOptions = (SelfCheckOptionsViewModel) ViewModelLocator.LocateForView(this);
            vmSelfCheckOptions.AttemptingDeactivation += Closing;
            RPMFocusManager.SetFocus();
        }

        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vmSelfCheckOptions != null)
                {
                    // Unsubscribing first means the view model no longer references this view.
                    vmSelfCheckOptions.AttemptingDeactivation -= Closing;
                    // release all data bindings
                    vmSelfCheckOptions.ViewModelDeactivate();
                    // release data context
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Teardown errors are logged under the Login screen type, not rethrown.
                Logger.Error(Logger.ScreenType.Login, "Self Check Options View", ex.Message.ToString(),
                    ex.StackTrace.ToString());
            }
        }

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Handling Space in the preview stage stops it from reaching the text box, so no
                // space is typed.
                e.Handled = true;
            }
        }
    }
}
