#region using

using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion using


namespace RPM2_View.Views.Options
{
    public partial class ScanOptionsView : UserControl
    {
        //declare instance of viewmodel
        private ScanOptionsViewModel scanoptionsVMLocator;

        public ScanOptionsView()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(ScanOptionsView_Loaded);
        }

        #region "Methods"
        /// <summary>
        /// Loaded can fire again when the control is re-shown. The view model is looked up again on
        /// each load.
        /// </summary>
        private void ScanOptionsView_Loaded(object sender, RoutedEventArgs e)

        {
            //Sets initial focus
            RPMFocusManager.SetFocus();
            //Gets reference to the instance of viewmodel
            scanoptionsVMLocator = (ScanOptionsViewModel)ViewModelLocator.LocateForView(this);
            // LocateForView may give no view model. Without one there is no deactivation hook, and
            // nothing is released on close.
            if (scanoptionsVMLocator != null)
            {
                //Link to viewmodel's AttemptingDeactivation function
                scanoptionsVMLocator.AttemptingDeactivation += Closing;
            }
        }

        /// <summary>
        /// Detaches itself before calling ViewModelDeactivate, so a later deactivation of the same
        /// view model cannot run this handler a second time.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                //Check if the viewmodel is not null
                if (null != scanoptionsVMLocator)
                {
                    //Delink to viewmodel's AttemptingDeactivation function
                    scanoptionsVMLocator.AttemptingDeactivation -= Closing;
                    //Perform viewmodel level deactivation changes
                    scanoptionsVMLocator.ViewModelDeactivate();
                    //Set DataContext to null
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                //Log Error
                Logger.Error(Logger.ScreenType.SCREENVIEW, "Scan Options View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });

            }
        }


        #region Prevent Space Key press

        /// <summary>
        /// Shared PreviewKeyDown handler for every text field on this screen. The tunnelling
        /// preview event fires before the TextBox takes the key.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Marking the event handled stops the space from being typed. Text pasted or set
                // from the view model can still contain spaces.
                e.Handled = true;
            }
        }

        #endregion
        #endregion "Methods"
    }
}
