/*
 * Code-behind for the general options page. On load it finds its view model through
 * Caliburn.Micro, hooks the view model's deactivation and copies a saved setting into it; on
 * deactivation it unhooks and clears its data context. Check box clicks, the SC5 browse dialog and
 * the lockout check boxes push values into the view model. Key handlers filter what can be typed,
 * and ToggleInfoIcon enables or disables the language box from the current personality's radio
 * selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_ViewModel;
using System.IO;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for OptionsGeneralOptionsView.xaml
    /// </summary>
    public partial class OptionsGeneralOptionsView : UserControl
    {
        /// <summary>
        /// Set in the Loaded handler and used by Closing and SelectedForLockout_Checked, so those
        /// need Loaded to have run first; the click handlers look the view model up again on each
        /// call instead.
        /// </summary>
        private OptionsGeneralOptionsViewModel generalOptionvm;

        public OptionsGeneralOptionsView()
        {
            InitializeComponent();
            // Click rather than Checked is hooked, so these run on user clicks and not when a
            // binding changes the check state.
            chkOptsGOOverrideNPSPAC.Click +=new RoutedEventHandler(OptsGOOverrideNPSPAC_Checked);
            chkAllowP25TUDR.Click += new RoutedEventHandler(OptAllowP25TUDR_Checked);
            this.Loaded += new RoutedEventHandler(OptionsGeneralOptions_Loaded);
        }

        private void OptionsGeneralOptions_Loaded(object sender, RoutedEventArgs e)
        {
            generalOptionvm = (OptionsGeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            // Subscribing here lets Closing run when the view model is about to deactivate; the
            // saved UseNPSPAC setting then seeds the view model's OptsGOOverrideNPSPACEnabled
            // flag.
            generalOptionvm.AttemptingDeactivation += Closing;
            generalOptionvm.OptsGOOverrideNPSPACEnabled = Properties.Settings.Default.UseNPSPAC;
            RPMFocusManager.SetFocus();
            // Sets the language box state for the radios selected at load time.
            ToggleInfoIcon();
        }

        private void Closing(object sender, Caliburn.Micro.DeactivationEventArgs e)
        {
            try
            {
                if (generalOptionvm != null)
                {
                    // Unsubscribing first keeps this handler from running on a later deactivation
                    // and drops the view model's reference to this view; clearing DataContext then
                    // detaches the bindings.
                    generalOptionvm.AttemptingDeactivation -= Closing;
                    generalOptionvm.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so closing goes on.
                Logger.Error(Logger.ScreenType.VIEW, "General Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }

        private void OptsGOOverrideNPSPAC_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                OptionsGeneralOptionsViewModel vm = (OptionsGeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
                vm.OptsGOOverrideNPSPAC = chkOptsGOOverrideNPSPAC.IsChecked.Value;
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void OptAllowP25TUDR_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                OptionsGeneralOptionsViewModel vm = (OptionsGeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
                vm.AllowP25TUDR = chkAllowP25TUDR.IsChecked.Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void txtESN_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        private void txtSC5_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space, Delete and Backspace empty the whole box instead of editing part of it.
            if (e.Key == Key.Space || e.Key == Key.Delete || e.Key == Key.Back)
            {
                this.txtSC5.Clear();
            }
        }

        private void btnSC5_BrowseClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openSC5FileDialog = new System.Windows.Forms.OpenFileDialog();

            openSC5FileDialog.InitialDirectory = "c:\\";
            openSC5FileDialog.Filter = "Select SC5 file (*.SC5)|*.SC5";
            openSC5FileDialog.DefaultExt = ".SC5";
            openSC5FileDialog.RestoreDirectory = true;
            openSC5FileDialog.CheckPathExists = true;

            // Only an OK result changes the view model; a cancel leaves SC5FileName as it was.
            if (openSC5FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName = openSC5FileDialog.FileName;
                fileName = Path.GetFileNameWithoutExtension(fileName).ToUpper();
                string filePath = Path.GetDirectoryName(openSC5FileDialog.FileName)+"\\"+fileName+".SC5";
                OptionsGeneralOptionsViewModel generalOptionvm = (OptionsGeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);  
                generalOptionvm.SC5FileName = filePath;
            }
            // Reached on both the OK and the cancel path, so the dialog is always disposed.
            openSC5FileDialog.Dispose(); 
        }

        /// <summary>
        /// to prevent space
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        private void rectRadioIcon_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Re-evaluates the language box whenever the radio icon's visibility changes.
            ToggleInfoIcon();
        }

        public void ToggleInfoIcon()
        {
            // The language box is left as it is when there is no current personality view model or
            // no active radio type.
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                if (PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit != null)
                {
                    // More than one selected radio disables the language box unless the active
                    // radio type is an XL type; for example two radios of a non-XL type disable
                    // it, while a single radio, or any XL type, enables it.
                    if (PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios.Count > 1 
                        && !CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID))
                    {
                        cbLanguage1.IsEnabled = false;
                    }          
                    else
                    {
                        cbLanguage1.IsEnabled = true;
                    }
                }
            }
            
        }

        private void SelectedForLockout_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            // The check box's DataContext is the lockout item of its row; its checked state
            // decides whether that item is added to or removed from the list kept by
            // generalOptionvm.
            P25WANLockoutItem network = checkBox.DataContext as P25WANLockoutItem;
            if (checkBox.IsChecked.Value)
                generalOptionvm.AddToListOfLockedWANs(network);
            else
                generalOptionvm.RemoveFromListOfLockedWANs(network);
        }
    }
}
