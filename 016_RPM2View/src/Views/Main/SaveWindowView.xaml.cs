/*
 * Runs a fixed-size, screen-centred dialog with Yes, No and Cancel buttons and hands the choice
 * back through the SaveWindowViewModel. The window's key handler lets only Left, Right and Tab
 * through. It paints the button that keyboard focus should reach next with BlueButtonStyle and the
 * others with BasicButtonStyle, so the blue highlight follows the keyboard. Each button click
 * stores a MessageBoxResult on the view model and then closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_View.Helper;
using RPM2_Utilities;
namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for SaveWindowView.xaml
    /// </summary>
    public partial class SaveWindowView : RPMCustomWindow 
    {
        #region Constructor
        public SaveWindowView()
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.EnabledCloseButton = true;  
            btnCance1.IsVisibleChanged += btnCance1_IsVisibleChanged;
            btnOk.Focus();
            Keyboard.Focus(btnOk);
        } 
        #endregion

        #region Events

        /// <summary>
        /// Switching a hidden Cancel to Collapsed takes it out of layout. The second
        /// IsVisibleChanged this raises finds Collapsed rather than Hidden, so it stops there.
        /// </summary>
        private void btnCance1_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (btnCance1.Visibility == Visibility.Hidden)
            {
                btnCance1.Visibility = Visibility.Collapsed;
            }
             
        } 
        #endregion

        #region Right/left arrow key event

        /// <summary>
        /// Styles are set for the button that focus should move to next. Example: with Yes focused,
        /// pressing Right turns Yes basic and No blue, and normal navigation then moves focus to
        /// No. Left on Yes and Right on Cancel are marked handled, so focus cannot leave the row at
        /// its ends.
        /// </summary>
        private void RPMCustomWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left || e.Key == Key.Right|| e.Key ==Key.Tab)
            {
                if (btnOk.IsFocused)
                {
                    if( e.Key == Key.Left)
                    { 
                         e.Handled = true;
                        return;
                    } 

                    btnOk.SetResourceReference(StyleProperty, "BasicButtonStyle");
                    btnNo.SetResourceReference(StyleProperty, "BlueButtonStyle"); 
                    return;
                }
                else if (btnNo.IsFocused)
                {
                    if (e.Key == Key.Right|| e.Key ==Key.Tab)
                    {
                        btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnCance1.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        return;
                    } 
                    else if (e.Key == Key.Left)
                    {                         
                        btnOk.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BasicButtonStyle"); 
                        return;                        
                    }                                           
                }
                else if (btnCance1.IsFocused)
                {
                    if(e.Key == Key.Right)
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.Key == Key.Tab)
                    {
                        // Tab from Cancel leaves Yes and Cancel basic. If focus then lands where
                        // SaveList_GotFocus is hooked, that handler sends it back to Yes and
                        // paints Yes blue.
                        btnCance1.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnOk.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        return;
                    }
                    else if (e.Key == Key.Left)
                    {
                        btnCance1.SetResourceReference(StyleProperty, "BasicButtonStyle");
                        btnNo.SetResourceReference(StyleProperty, "BlueButtonStyle");
                        return;
                    }
                }
            }
            else
            {
                // Every key other than Left, Right and Tab is marked handled here, so it routes no
                // further.
                e.Handled = true;
            }
        }

        private void SaveList_GotFocus(object sender, RoutedEventArgs e)
        {
            // Added because , RPMCustomWindow_KeyDown for Key.TAB event happens less no. of times for clicking TAB Key   
            btnOk.Focus();
            Keyboard.Focus(btnOk); 
            btnOk.SetResourceReference(StyleProperty, "BlueButtonStyle");
            e.Handled = true;
        } 
        #endregion

        #region Button clicks

        // Yes saves the listed items, No goes on without saving, Cancel stops; the caller reads
        // the choice from the view model's Result after the dialog closes.
        private void OkClick(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.Yes);
        }

        private void NoClick(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.No);
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.Cancel);
        }

        private void CloseWith(MessageBoxResult result)
        {
            // If no SaveWindowViewModel is found for this view, Result keeps its previous value,
            // but the window still closes.
            var vm = Caliburn.Micro.ViewModelLocator.LocateForView(this) as RPM2_ViewModel.SaveWindowViewModel;
            if (vm != null)
                vm.Result = result;
            Close();
        }
        #endregion
    }
}
