/*
 * Code-behind for a page that edits one phone call set inside an embedded grid. The constructor
 * hides the grid's browse button, extra combo editor, export button and first column, and freezes
 * its first four columns. Loaded locates the PhoneCallSetDetailedPageViewModel, focuses the set
 * name box and clears leftover phone call selections. The move up and move down buttons are
 * forwarded to the grid, and the grid's GlobalsetCheckGridHandler event is answered from the view
 * model's set data. Key and paste handlers limit the set name on global pages and limit call
 * numbers to digits, P, * and #. Closing runs on AttemptingDeactivation, deactivates the view
 * model and detaches the grid.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Sets
{
    /// <summary>
    /// Interaction logic for PhoneCallSetDetailedPageView.xaml
    /// </summary>
    public partial class PhoneCallSetDetailedPageView : UserControl
    {
        #region Class level variable declaration
        /// <summary>
        /// Stored by Loaded and used by Closing; the other handlers locate the view model again
        /// each time.
        /// </summary>
        private PhoneCallSetDetailedPageViewModel vm;
        #endregion

        #region PhoneCallSetDetailedPageView
        /// <summary>
        /// This method contains Phone call set detailed page view.
        /// </summary>
        public PhoneCallSetDetailedPageView()
        {
            InitializeComponent();
            PhoneCallDetailedPageView.BrowseButtonVisibility = Visibility.Collapsed;
            PhoneCallDetailedPageView.MoreComboEditorVisibility = Visibility.Collapsed;
            PhoneCallDetailedPageView.BtnExport.Visibility = Visibility.Collapsed;
            PhoneCallDetailedPageView.FieldCollection[0].Visibility = Visibility.Collapsed;
            PhoneCallDetailedPageView.FreezColumnIndex = new int[] { 0, 1, 2, 3 };
            this.Loaded += new RoutedEventHandler(PhoneCallSetDetailedPageView_Loaded);
            PhoneCallDetailedPageView.GlobalsetCheckGridHandler += PhoneCallDetailedPageView_GlobalsetCheckGridHandler;
        }

        ~PhoneCallSetDetailedPageView()
        {
            PhoneCallDetailedPageView.GlobalsetCheckGridHandler -= PhoneCallDetailedPageView_GlobalsetCheckGridHandler;
        }
        #endregion

        #region PhoneCallDetailedPageView_GlobalsetCheckGridHandler
        private void PhoneCallDetailedPageView_GlobalsetCheckGridHandler(object sender, RoutedEventArgs e)
        {
            // The grid raises this event to learn whether the set is a modified global set. The
            // answer comes from PhoneCallSetData.IsGlobalSetModified and is stored in the grid's
            // IsGlobalset. This needs a located view model with non-null PhoneCallSetData, because
            // the cast and member access are unguarded.
            PhoneCallDetailedPageView.IsGlobalset = ((PhoneCallSetDetailedPageViewModel)ViewModelLocator.LocateForView(this)).PhoneCallSetData.IsGlobalSetModified();
        }
        #endregion

        #region DetailedMoveDown_Click
        /// <summary>
        /// This method contains Detail Move down click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // The click passes unchanged to the grid's own move-down handler, with the original
            // sender and arguments; the move-up handler below works the same way.
            PhoneCallDetailedPageView.BtnMoveDown_Click(sender, e);
        }
        #endregion

        #region DetailedMoveUp_Click
        /// <summary>
        /// This method contains Detail Move Up click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailedMoveUp_Click(object sender, RoutedEventArgs e)
        {
            PhoneCallDetailedPageView.BtnMoveUp_Click(sender, e);
        }
        #endregion
        #region Setname_KeyDown
        /// <summary>
        /// This Method Checks whether character "/",*,? are present and restricts those values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Setname_KeyDown(object sender, KeyEventArgs e)
        {
            // The view model is located on every key press, and reading IsPageGlobal requires that
            // lookup to succeed.
            var phoneSetView = (PhoneCallSetDetailedPageViewModel)ViewModelLocator.LocateForView(this);
            if (phoneSetView.IsPageGlobal)
            {
                // On a US layout the blocked keys produce \ / : * ? " < > |, including numpad /
                // and *. Modifiers must equal exactly Shift, so Shift combined with Ctrl or Alt
                // passes through.
                if ((e.Key == Key.OemPipe) || (e.Key == Key.OemQuestion) || (e.Key == Key.Divide) || (e.Key == Key.Multiply) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemSemicolon) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuestion) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemQuotes) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemComma) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPeriod) ||
                    (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.OemPipe))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// This Method Calls When View load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneCallSetDetailedPageView_Loaded(object sender, RoutedEventArgs e)
        {
            // The result may be null. In that case the subscription and the selection clearing are
            // skipped, but focus and the resize setting still apply.
            vm = (PhoneCallSetDetailedPageViewModel)ViewModelLocator.LocateForView(this);

            // The set name box is focused first, and RPMFocusManager.SetFocus is called after the
            // deactivation hook is attached.
            Setname.Focus();

            if (vm != null)
            {
                vm.AttemptingDeactivation += Closing;
            }
            RPMFocusManager.SetFocus();

            // Each link of the chain is checked because any of them may be null. Clearing the
            // selection makes the page open with no phone calls selected.
            if (vm != null && vm.PhoneCallSetData != null
                && vm.PhoneCallSetData.SelectedPhoneCalls != null
                && vm.PhoneCallSetData.SelectedPhoneCalls.Count > 0)
            {
                vm.PhoneCallSetData.SelectedPhoneCalls.Clear();
            }
            PhoneCallDetailedPageView.xamDataGrid1.FieldSettings.AllowResize = false;
        }

        /// <summary>
        /// This method called on Screen close function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="closing"></param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Closing is unhooked before ViewModelDeactivate runs, so a further deactivation
                // attempt does not rerun this teardown.
                if (vm != null)
                {
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();
                }
                // The data source is cleared before the grid leaves PhoneCallDetailedView. The
                // Contains check stops a repeated pass from unregistering a name that is already
                // gone.
                PhoneCallDetailedPageView.DataSource = null;
                if (PhoneCallDetailedView.Children.Contains(PhoneCallDetailedPageView))
                {
                    PhoneCallDetailedView.UnregisterName("PhoneCallDetailedPageView");
                    PhoneCallDetailedView.Children.Remove(PhoneCallDetailedPageView);
                }
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // Teardown errors are logged with message and stack trace and are not rethrown.
                Logger.Error(Logger.ScreenType.UI, "Phone Call Set Detailed View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
        #region This function pastes only the valid call Number
        /// <summary>
        /// This function Pastes only Valid Call Number.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            // GetData returns null for non-text data, and a null result cancels the paste as well.
            // The text is accepted or rejected as a whole, never trimmed: "12*#P" is pasted, while
            // "12 34" is refused entirely.
            string pastedText = e.DataObject.GetData(typeof(string)) as string;
            if (pastedText == null || !IsCallNumberType(pastedText))
            {
                e.CancelCommand();
            }

        }
        #endregion
        #region This function validates the TextBox for allowing only in 1,2,3,4,5,6,7,8,9,0,P,*,#
        /// <summary>
        /// This function allows only in 1,2,3,4,5,6,7,8,9,0,P,*,#.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool IsCallNumberType(string s)
        {
            // The pattern needs at least one character and allows only digits, uppercase P, # and
            // *. An empty string or a lowercase p fails the match.
            Regex regex = new Regex("^[P0-9#*]+$");
            return regex.IsMatch(s);
        }
        #endregion

        #region This function suppresses the space key
        /// <summary>
        /// This function suppresses the space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneCallDetailedPageView_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Space) {
                // Prevents double clicking of control to highlight cell and allow typing in the control.
                e.Handled = true;
            }
        }
        #endregion
       
        #region Phone call detailed page view key down handler.
        /// <summary>
        /// This function contains Phone call detailed page view key down handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhoneCallDetailedPageView_KeyDown(object sender, KeyEventArgs e)
        {
            // A key passes only if it is a numpad digit, Shift+8 (*), Shift+3 (#), an unshifted
            // top-row digit, numpad Multiply, P or Tab; every other key is marked Handled. For
            // example, unshifted 5 passes, but Shift+5 is blocked because Shift is down and the
            // key is neither D8 nor D3.
            if ((e.Key < Key.NumPad0 || e.Key > Key.NumPad9) &&
                !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D8) &&
                !(Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.D3) &&
                (Keyboard.Modifiers == ModifierKeys.Shift || e.Key < Key.D0 || e.Key > Key.D9) &&
                (e.Key != Key.Multiply) && (e.Key != Key.P) && (e.Key != Key.Tab))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
