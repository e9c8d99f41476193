/*
 * Code-behind for the main WPF window. The constructor builds an AdminViewModel, subscribes to its
 * request events, and then sets it as the DataContext; the handlers turn each request into an
 * owned modal window, a message box or a file dialog, and may write results back into the event
 * arguments. Other handlers sort and scroll the lists, filter typed or pasted text, and forward
 * mouse-wheel scrolling to parent elements. LoadSettings restores the window's bounds and recovers
 * from a corrupt settings file, setting flags that OnContentRendered, SaveWindowStateToSettings
 * and OnClosed read later. OnClosing asks about errors and unsaved changes and can cancel the
 * close.
 */
using AACAdmin.Properties;
using AACAdmin.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace AACAdmin
{
    public partial class MainWindow : Window, IDisposable
    {
        #region Static Functions

        /// <summary>
        /// Searches the visual tree depth-first with an explicit stack and returns the first
        /// element whose Name matches, which can be root itself; returns null when nothing matches.
        /// A child that is not a FrameworkElement is skipped along with its whole subtree. The
        /// mouse-wheel handler uses this to find a row's combo box by name.
        /// </summary>
        private static FrameworkElement FindDescendantByName(string name, FrameworkElement root)
        {
            Stack<FrameworkElement> stack = new Stack<FrameworkElement>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                FrameworkElement fe = stack.Pop();
                if (fe.Name == name)
                {
                    return fe;
                }
                // Only visual children are searched, so the element must already be rendered;
                // logical-only content is not found.
                int count = VisualTreeHelper.GetChildrenCount(fe);
                for (int i = 0; i < count; i++)
                {
                    Visual v = VisualTreeHelper.GetChild(fe, i) as Visual;
                    if (v is FrameworkElement)
                    {
                        stack.Push((FrameworkElement)v);
                    }
                }
            }
            return null;
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// The order matters: handlers are attached before DataContext is set, and LoadSettings
        /// runs last because its error path logs through viewModel.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Create the view model.
            this.viewModel = new AdminViewModel(this.Dispatcher);
            // Each request event below is answered synchronously by a handler in this class, so
            // the view model can read any result, such as a chosen file name or a message-box
            // answer, from the event arguments once the event returns.
            this.viewModel.AccessPolicyCreated += new EventHandler(viewModel_AccessPolicyCreated);
            this.viewModel.SelectedLicenseSelectedAccessPolicyChanged += this.viewModel_SelectedLicenseSelectedAccessPolicyChanged;
            this.viewModel.RequestShowInstallLicenseDialog += viewModel_RequestShowInstallLicenseDialog;
            this.viewModel.RequestShowUpdateLicenseDialog += viewModel_RequestShowUpdateLicenseDialog;
            this.viewModel.RequestPromptForPCLicenseToActivate += viewModel_RequestPromptForPCLicenseToActivate;
            this.viewModel.RequestPromptForPCLicenseToUpdate += viewModel_RequestPromptForPCLicenseToUpdate;
            this.viewModel.RequestShowConfigurePasswordDialog += viewModel_RequestShowConfigurePasswordDialog;
            this.viewModel.RequestShowCopyDongleDialog += viewModel_RequestShowCopyDongleDialog;
            this.viewModel.RequestShowCopySecurityKeysDialog += viewModel_RequestShowCopySecurityKeysDialog;
            this.viewModel.RequestShowChangeSecurityKeysAdminPasswordDialog += viewModel_RequestShowChangeSecurityKeysAdminPasswordDialog;
            this.viewModel.RequestShowChangeSecurityKeysUserPasswordDialog += viewModel_RequestShowChangeSecurityKeysUserPasswordDialog;
            this.viewModel.RequestShowEnterPasswordDialog += this.viewModel_RequestShowEnterPasswordDialog;
            this.viewModel.RequestShowSecurityKeysEnterPasswordDialog += this.viewModel_RequestShowSecurityKeysEnterPasswordDialog;
            this.viewModel.RequestShowSecurityKeysAuthenticatePasswordDialog += this.viewModel_RequestShowSecurityKeysAuthenticatePasswordDialog;
            this.viewModel.RequestShowCreateSecurityKeysPasswordsDialog += this.viewModel_RequestShowCreateSecurityKeysPasswordsDialog;
            this.viewModel.RequestShowHelpTableOfContents += viewModel_RequestShowHelpTableOfContents;
            this.viewModel.RequestShowLicenseReportWindow += viewModel_RequestShowLicenseReportWindow;
            this.viewModel.RequestShowMessageBox += this.viewModel_RequestShowMessageBox;
            this.viewModel.RequestShowOpenFileDialog += this.viewModel_RequestShowOpenFileDialog;
            this.viewModel.RequestShowSaveFileDialog += this.viewModel_RequestShowSaveFileDialog;
            this.viewModel.RequestShowUpdateMultipleLicensesDialog += viewModel_RequestShowUpdateMultipleLicensesDialog;
            this.viewModel.RequestWriteDongles += this.viewModel_RequestWriteDongles;
            this.viewModel.TalkGroupIdAdded += this.viewModel_TalkGroupIdAdded;
            this.viewModel.UnitIdAdded += this.viewModel_UnitIdAdded;
            this.viewModel.RequestShowWaitCursor += this.viewModel_RequestShowWaitCursor;

            // Setup the license list sort descriptions.
            this.listViewLicenses.Items.SortDescriptions.Add(new SortDescription("TypeSortIndex", ListSortDirection.Ascending));
            // Sort descriptions apply in the order they are added: TypeSortIndex first, then Name,
            // then IdForSorting. viewModel_RequestWriteDongles orders dongles by the same three
            // keys.
            this.listViewLicenses.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.listViewLicenses.Items.SortDescriptions.Add(new SortDescription("IdForSorting", ListSortDirection.Ascending));

            // Setup the access policy list sort descriptions.
            this.listViewAccessPolicies.Items.SortDescriptions.Add(new SortDescription("AccessPolicySource", ListSortDirection.Ascending));
            // Access policies are grouped by AccessPolicySource first, then by name and dongle;
            // DongleIdForSorting breaks the remaining ties.
            this.listViewAccessPolicies.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.listViewAccessPolicies.Items.SortDescriptions.Add(new SortDescription("DongleName", ListSortDirection.Ascending));
            this.listViewAccessPolicies.Items.SortDescriptions.Add(new SortDescription("DongleIdForSorting", ListSortDirection.Ascending));

            // Setup the events for the Access Policy area
            this.listViewWacnSystemIdPolicy.PreviewMouseWheel += listViewWacnSystemIdPolicy_PreviewMouseWheel;

            // Bindings resolve against the view model only from here on, after every handler is
            // attached.
            this.DataContext = this.viewModel;

            // Settings are loaded here, but any reset message waits until OnContentRendered, when
            // the window is on screen.
            LoadSettings();
        }

        #endregion

        #region Finalizer

        /// <summary>
        /// Dispose(false) only sets the disposed flag; the view model is released only by an
        /// explicit Dispose call.
        /// </summary>
        ~MainWindow()
        {
            this.Dispose(false);
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// Caps each ID list at the actual height of its grid minus the list's vertical margins, so
        /// the list scrolls inside the grid instead of growing. Example: a grid 300 high with
        /// margins of 5 and 5 gives a MaxHeight of 290.
        /// </summary>
        private void AccessPolicyScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScrollViewer viewer = sender as ScrollViewer;
            if (viewer != null)
            {
                this.listViewTalkGroupIds.MaxHeight = this.gridTalkGroupIds.ActualHeight - this.listViewTalkGroupIds.Margin.Top - this.listViewTalkGroupIds.Margin.Bottom;
                this.listViewUnitIds.MaxHeight = this.gridUnitIds.ActualHeight - this.listViewUnitIds.Margin.Top - this.listViewUnitIds.Margin.Bottom;
            }
        }

        /// <summary>
        /// True while a message box raised through viewModel_RequestShowMessageBox is up, or while
        /// any window owned by this one is open; every dialog in this class sets Owner to this, so
        /// OwnedWindows counts them.
        /// </summary>
        private bool AreModalDialogsOpen()
        {
            return (this.isMessageBoxOpen || (this.OwnedWindows.Count > 0));
        }

        /// <summary>
        /// Clamps a window into the virtual screen, which spans all monitors. Size is clamped
        /// first, then each edge. Example: VirtualScreenLeft 0, width 1920, window Left 1500 and
        /// Width 600 gives a right edge of 2100 &gt; 1920, so Left becomes 1320.
        /// </summary>
        static private void AdjustWindowDisplay(Window window)
        {
            if (window.Height > SystemParameters.VirtualScreenHeight)
            {
                window.Height = SystemParameters.VirtualScreenHeight;
            }
            if (window.Width > SystemParameters.VirtualScreenWidth)
            {
                window.Width = SystemParameters.VirtualScreenWidth;
            }
            if (window.Left < SystemParameters.VirtualScreenLeft)
            {
                window.Left = SystemParameters.VirtualScreenLeft;
            }
            if ((window.Left + window.Width) > (SystemParameters.VirtualScreenWidth + SystemParameters.VirtualScreenLeft))
            {
                // Shifts the window left rather than shrinking it; the width was already capped
                // above, so it fits.
                window.Left = (SystemParameters.VirtualScreenWidth + SystemParameters.VirtualScreenLeft) - window.Width;
            }
            if (window.Top < SystemParameters.VirtualScreenTop)
            {
                window.Top = SystemParameters.VirtualScreenTop;
            }
            if ((window.Top + window.Height) > (SystemParameters.VirtualScreenHeight + SystemParameters.VirtualScreenTop))
            {
                // Same as the horizontal case: the window is moved up, never resized, by this
                // check.
                window.Top = (((SystemParameters.VirtualScreenHeight + SystemParameters.VirtualScreenTop) - window.Height));            
            }
        }

        /// <summary>
        /// Close still goes through OnClosing, so the write check and the unsaved-change prompts
        /// apply here too.
        /// </summary>
        private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When a row's access policy combo box opens, walks up the visual tree to the ListViewItem
        /// that holds it and makes that row's WACN/System ID pair the selected one, so the combo
        /// box edits the row the user actually clicked.
        /// </summary>
        private void comboBoxAccessPolicies_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox comboBoxAccessPolicies = sender as ComboBox;
            if (comboBoxAccessPolicies != null)
            {
                DependencyObject parentDependencyObject = VisualTreeHelper.GetParent(comboBoxAccessPolicies);
                while ((parentDependencyObject != null))
                {
                    parentDependencyObject = VisualTreeHelper.GetParent(parentDependencyObject);
                    // The first ListViewItem ancestor is the row; the loop stops there whether or
                    // not a pair is found.
                    if (parentDependencyObject.GetType() == typeof(ListViewItem))
                    {
                        WacnSystemIdViewModel wacnSystemIdPair = this.listViewWacnSystemIdPolicy.ItemContainerGenerator.ItemFromContainer((ListViewItem)parentDependencyObject) as WacnSystemIdViewModel;
                        if ((wacnSystemIdPair != null) && (this.viewModel.SelectedLicense != null))
                        {
                            this.viewModel.SelectedLicense.SelectedWacnSystemIdPair = wacnSystemIdPair;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sort descriptions are added only the first time, because Loaded can fire again when the
        /// combo box is re-templated or scrolled back into view, and adding twice would duplicate
        /// them.
        /// </summary>
        private void comboBoxAccessPolicies_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBoxAccessPolicies = sender as ComboBox;
            if ((comboBoxAccessPolicies != null) && (comboBoxAccessPolicies.Items.SortDescriptions.Count == 0))
            {
                comboBoxAccessPolicies.Items.SortDescriptions.Add(new SortDescription("AccessPolicySource", ListSortDirection.Ascending));
                comboBoxAccessPolicies.Items.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// Builds a fresh view model around the currently selected license and routes its message
        /// box, progress and file dialog requests back to this window, so those dialogs are owned
        /// by the main window.
        /// </summary>
        private InstallUpdateLicenseViewModel CreateInstallUpdateLicenseViewModelForSelectedLicense()
        {
            InstallUpdateLicenseViewModel viewModel = new InstallUpdateLicenseViewModel(this.viewModel.SelectedLicense);
            viewModel.RequestShowMessageBox += this.viewModel_RequestShowMessageBox;
            viewModel.RequestShowProgressDialog += this.viewModel_RequestShowProgressDialog;
            viewModel.RequestShowOpenFileDialog += this.viewModel_RequestShowOpenFileDialog;
            viewModel.RequestShowSaveFileDialog += this.viewModel_RequestShowSaveFileDialog;
            return viewModel;
        }

        /// <summary>
        /// Warns after the calendar closes if the custom expiration is enabled and already past;
        /// the chosen date stays in place.
        /// </summary>
        private void DatePicker_CalendarClosed(object sender, RoutedEventArgs e)
        {
            var data = this.viewModel.SelectedLicense;
            if ((data != null) && (data.IsCustomExpirationEnabled) && (data.IsCustomExpirationExpired))
            {
                // The date is formatted with the short date pattern "d" in the UI culture, so it
                // reads the way the user's locale writes dates.
                MessageBox.Show(this,
                                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                              StringsResource.res_ExpirationDateFromThePast,
                                              this.viewModel.SelectedLicense.CustomExpiration.Value.ToString("d", System.Globalization.CultureInfo.CurrentUICulture)),
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// One-shot tick started by SetBusyState(true): it clears the wait cursor and stops its own
        /// timer.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dispatchTimer = sender as DispatcherTimer;
            if (dispatchTimer != null)
            {
                SetBusyState(false);
                dispatchTimer.Stop();
            }
        }

        /// <summary>
        /// Standard dispose pattern: the finalizer is suppressed once managed resources have been
        /// released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes a repeated call a no-op; only the disposing path touches
        /// viewModel, because the finalizer must not reach into other managed objects.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                // Don't set large fields to null on Finalization.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (this.viewModel != null)
                    {
                        this.viewModel.Dispose();
                        this.viewModel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts text only if it contains none of the platform's invalid file-name characters,
        /// for example '/' or ':' on Windows; an empty string is accepted.
        /// </summary>
        private bool IsNameTextAllowed(string text)
        {
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            return (!(text.IndexOfAny(invalidFileNameChars) != -1));
        }

        private bool IsNumericTextAllowed(string text)
        {
            // Requires one or more ASCII digits from start to end, so "123" passes, while "12a",
            // "-5" and the empty string fail; IgnoreCase has no effect on digits.
            return (Regex.IsMatch(text, @"^[0-9]+$", RegexOptions.Singleline | RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// The scroll is queued on the dispatcher so it runs after the selection change has been
        /// laid out, when the new item's container exists.
        /// </summary>
        private void listViewAccessPolicies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                this.listViewAccessPolicies.ScrollIntoView(this.listViewAccessPolicies.SelectedItem);
            }
            ), DispatcherPriority.Normal);
        }

        private void listViewTalkGroupIds_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check skips clearing the selection, since ScrollIntoView needs an item.
            if (this.listViewTalkGroupIds.SelectedItem != null)
            {
                this.listViewTalkGroupIds.ScrollIntoView(this.listViewTalkGroupIds.SelectedItem);
            }
        }

        private void listViewUnitIds_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listViewUnitIds.SelectedItem != null)
            {
                this.listViewUnitIds.ScrollIntoView(this.listViewUnitIds.SelectedItem);
            }
        }

        private void listViewSecurityKeys_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listViewSecurityKeys.SelectedItem != null)
            {
                this.listViewSecurityKeys.ScrollIntoView(this.listViewSecurityKeys.SelectedItem);
            }
        }

        /// <summary>
        /// Runs the column auto-size once the policy list is loaded, since the column widths can
        /// only be measured after the list is rendered.
        /// </summary>
        private void listViewWacnSystemIdPolicy_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.viewModel.SelectedLicense != null)
            {
                this.viewModel_SelectedLicenseSelectedAccessPolicyChanged(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Forwards the wheel to the list's parent as a new MouseWheel event, so the outer view
        /// scrolls instead of this list swallowing it. The exception is when the selected row's
        /// access policy combo box is open or focused; then the wheel stays with the combo box so
        /// it can change its value.
        /// </summary>
        private void listViewWacnSystemIdPolicy_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                bool comboBoxInUse = false;

                if ((this.viewModel.SelectedLicense != null) && (this.viewModel.SelectedLicense.SelectedWacnSystemIdPair != null))
                {
                    // A container exists only for a realized row; if the selected pair is scrolled
                    // out of a virtualized list, this is null and the wheel is forwarded.
                    ListViewItem selectedListViewItem = (ListViewItem)this.listViewWacnSystemIdPolicy.ItemContainerGenerator.ContainerFromItem(this.viewModel.SelectedLicense.SelectedWacnSystemIdPair);
                    if (selectedListViewItem != null)
                    {
                        ComboBox comboBox = FindDescendantByName("comboBoxAccessPolicies", selectedListViewItem) as ComboBox;
                        if (comboBox != null)
                        {
                            comboBoxInUse = (comboBox.IsDropDownOpen ||
                                                comboBox.IsFocused);
                        }
                    }
                }

                if (!comboBoxInUse)
                {
                    // Marking the preview handled stops the list's own scrolling; the copied event
                    // then bubbles up from the parent.
                    e.Handled = true;
                    var mouseEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                    mouseEventArgs.RoutedEvent = UIElement.MouseWheelEvent;
                    mouseEventArgs.Source = sender;
                    UIElement parent = ((Control)sender).Parent as UIElement;
                    if (parent != null)
                    {
                        parent.RaiseEvent(mouseEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// On a double-click, finds the first WACN/System ID pair in the selected policy's license
        /// that matches the policy's network, then switches to the first tab and selects that
        /// license and pair, scrolls to it and focuses the list. If nothing matches, nothing
        /// changes.
        /// </summary>
        private void listViewCurrentP25Networks_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            WacnSystemIdViewModel wacnSystemIdPair = viewModel.SelectedAccessPolicy.LicenseViewModel.WacnSystemIdPolicies.FirstOrDefault(x => viewModel.SelectedAccessPolicy.MatchesSelectedDongleAccessPolicyP25Network(x.Wacn, x.SystemId));
            if (wacnSystemIdPair != null)
            {
                tabControl.SelectedIndex = 0;
                viewModel.SelectedLicense = viewModel.SelectedAccessPolicy.LicenseViewModel;
                viewModel.SelectedLicense.SelectedWacnSystemIdPair = wacnSystemIdPair;

                listViewWacnSystemIdPolicy.ScrollIntoView(viewModel.SelectedLicense.SelectedWacnSystemIdPair);
                listViewWacnSystemIdPolicy.Focus();
            }
        }

        /// <summary>
        /// Same wheel forwarding as the WACN/System ID list, without the combo-box exception: the
        /// wheel always scrolls the parent.
        /// </summary>
        private void listViewCurrentP25Networks_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                e.Handled = true;
                var mouseEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                mouseEventArgs.RoutedEvent = UIElement.MouseWheelEvent;
                mouseEventArgs.Source = sender;
                UIElement parent = ((Control)sender).Parent as UIElement;
                if (parent != null)
                {
                    parent.RaiseEvent(mouseEventArgs);
                }
            }
        }

        /// <summary>
        /// The first time, or after UpgradeAttempted is cleared, calls Settings.Upgrade and then
        /// marks the flag so the upgrade runs once. A ConfigurationErrorsException leads to a
        /// reset; if the reset also fails, the settings file is deleted and the app is set to
        /// close.
        /// </summary>
        private void LoadSettings()
        {
            // Attempt to upgrade the settings if needed.
            try
            {
                if (!Settings.Default.UpgradeAttempted)
                {
                    Settings.Default.Upgrade();
                    // Upgrade may have loaded a value for UpgradeAttempted; the flag is set only
                    // if it is still false.
                    if (!Settings.Default.UpgradeAttempted)
                    {
                        Settings.Default.UpgradeAttempted = true;
                    }
                }
            }
            catch (ConfigurationErrorsException ce)
            {
                viewModel.LogError(string.Format(CultureInfo.InvariantCulture,
                                                 "MainWindow.LoadSettings:  Corrupt settings encountered... attempting to reset:{0}{1}",
                                                 Environment.NewLine,
                                                 ce.ToString()));
                try
                {
                    Settings.Default.Reset();
                    // Read by OnContentRendered, which then tells the user the settings were
                    // reset.
                    this.settingsReset = true;
                }
                catch (ConfigurationErrorsException e)
                {
                    viewModel.LogError(string.Format(CultureInfo.InvariantCulture,
                                                     "MainWindow.LoadSettings:  Fatal error when attempting to reset corrupt settings:{0}{1}",
                                                     Environment.NewLine,
                                                     e.ToString()));
                    int index = e.InnerException.Message.IndexOf('(') + 1;
                    string settingsFileName = e.InnerException.Message;
                    settingsFileName = settingsFileName.Substring(index);
                    settingsFileName = settingsFileName.Remove(settingsFileName.Length - 1);
                    int indexOfLine = settingsFileName.IndexOf("line ");
                    if (indexOfLine != -1)
                    {
                        settingsFileName = settingsFileName.Substring(0, indexOfLine).TrimEnd();
                    }
                    try
                    {
                        // Errors from the delete are ignored; the app closes either way.
                        System.IO.File.Delete(settingsFileName);
                    }
                    catch { }
                    // Stops window state from being restored or saved and settings from being
                    // written, and makes OnContentRendered shut the application down.
                    this.settingsResetAndClose = true;
                }
            }

            // Restore settings.
            RestoreWindowStateFromSettings();
        }

        /// <summary>
        /// Refuses to close during a dongle write. Otherwise records window bounds, then asks about
        /// errors or unsaved changes. Any answer that cancels also switches to the tab that needs
        /// attention.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Are we in the middle of a write?
            if (this.viewModel.IsWritingToSelected)
            {
                MessageBox.Show(this,
                                "Please wait for the Dongle Write operation to finish.",
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);

                e.Cancel = true;
                return;
            }
            else
            {
                // Save some window state.
                SaveWindowStateToSettings();

                // Query user about unsaved access policies and settings.  Make sure to give them
                // a chance to cancel the operation.
                MessageBoxResult result = MessageBoxResult.Cancel;
                // When there are errors, only the error prompt is shown; the unsaved-change
                // prompts below are skipped.
                if (this.viewModel.HasAccessPolicyErrors || this.viewModel.HasLicenseErrors)
                {
                    result = MessageBox.Show(this,
                                                StringsResource.res_PromptUserAboutErrorsOnExit,
                                                Application.Current.MainWindow.Title,
                                                MessageBoxButton.YesNo,
                                                MessageBoxImage.Question);
                    if (result == MessageBoxResult.No)
                    {
                        e.Cancel = true;
                        // Switches tabs only when the other tab holds the errors: on the license
                        // tab (0) with no license errors the errors must be policy errors, so tab
                        // 1 is shown, and the reverse for tab 1.
                        if ((this.tabControl.SelectedIndex == 0) && (!this.viewModel.HasLicenseErrors))
                        {
                            this.tabControl.SelectedIndex = 1;
                        }
                        else if ((this.tabControl.SelectedIndex == 1) && (!this.viewModel.HasAccessPolicyErrors))
                        {
                            this.tabControl.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    if (this.viewModel.HasAccessPolicyChanges)
                    {
                        result = MessageBox.Show(this,
                                                 StringsResource.res_PromptUserAboutAccessPolicyChangesOnExit,
                                                 Application.Current.MainWindow.Title,
                                                 MessageBoxButton.YesNoCancel,
                                                 MessageBoxImage.Question);
                        // Cancel keeps the window open on the access policy tab; Yes saves the
                        // policies; No closes without saving them.
                        if (result == MessageBoxResult.Cancel)
                        {
                            e.Cancel = true;
                            this.tabControl.SelectedIndex = 1;
                        }
                        else if (result == MessageBoxResult.Yes)
                        {
                            viewModel.SavePolicies();
                        }
                    }

                    if (this.viewModel.HasLicenseChanges)
                    {
                        // Asked even if the policy prompt above already cancelled the close, so
                        // both prompts can appear in turn.
                        result = MessageBox.Show(this,
                                                 StringsResource.res_PromptUserAboutDongleChangesOnExit,
                                                 Application.Current.MainWindow.Title,
                                                 MessageBoxButton.YesNo,
                                                 MessageBoxImage.Question);
                        // Answering No keeps the window open on the license tab so the changes can
                        // be written first.
                        if (result == MessageBoxResult.No)
                        {
                            e.Cancel = true;
                            this.tabControl.SelectedIndex = 0;
                        }
                    }
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Settings are written only on a normal close; after a failed reset they are not saved
        /// back.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (!this.settingsResetAndClose)
            {
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Messages about a settings reset wait until the window has rendered, so they appear over
        /// a visible window; a failed reset shuts the application down here.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            if (settingsResetAndClose)
            {
                MessageBox.Show(StringsResource.res_ApplicationSettingsResetAndClose,
                                this.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
                Application.Current.Shutdown();
            }
            else if (settingsReset)
            {
                MessageBox.Show(StringsResource.res_ApplicationSettingsReset,
                                this.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        static private void PlayErrorSound()
        {
            SystemSounds.Beep.Play();
        }

        private void MenuItemAbout_Click(object sender, RoutedEventArgs e)
        {
            // Owner is set before ShowDialog so the About box stays centred over and modal to this
            // window and is counted by AreModalDialogsOpen.
            AboutBox aboutBox = new AboutBox();
            aboutBox.Owner = this;
            aboutBox.ShowDialog();
        }

        private void NameTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled discards the typed characters; the beep tells the user why
            // nothing appeared.
            e.Handled = !IsNameTextAllowed(e.Text);
            if (e.Handled)
            {
                PlayErrorSound();
            }
        }

        /// <summary>
        /// Cancels the paste when the clipboard text holds an invalid file-name character, or when
        /// the clipboard holds no string at all.
        /// </summary>
        private void NameTextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                string text = (String)e.DataObject.GetData(typeof(String));
                if (!IsNameTextAllowed(text))
                {
                    e.CancelCommand();
                    PlayErrorSound();
                }
            }
            else
            {
                e.CancelCommand();
                PlayErrorSound();
            }
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each composition is checked alone, so pressing a non-digit key is rejected while
            // digits already in the box are not re-checked.
            e.Handled = !IsNumericTextAllowed(e.Text);
            if (e.Handled)
            {
                PlayErrorSound();
            }
        }

        /// <summary>
        /// Same rule as typing: the whole pasted string must be digits, and a paste with no string
        /// data is cancelled.
        /// </summary>
        private void NumericTextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                string text = (String)e.DataObject.GetData(typeof(String));
                if (!IsNumericTextAllowed(text))
                {
                    e.CancelCommand();
                    PlayErrorSound();
                }
            }
            else
            {
                e.CancelCommand();
                PlayErrorSound();
            }
        }

        /// <summary>
        /// A saved value of 0 counts as unset, so that dimension keeps its default; this also means
        /// a saved Top or Left of exactly 0 is not applied. A Minimized state is never restored,
        /// and the result is clamped onto the screens.
        /// </summary>
        private void RestoreWindowStateFromSettings()
        {
            if (!this.settingsResetAndClose)
            {
                // Restore our window size and position from our settings at application startup.
                if (Settings.Default.WindowWidth != 0)
                {
                    this.Width = Settings.Default.WindowWidth;
                }

                if (Settings.Default.WindowHeight != 0)
                {
                    this.Height = Settings.Default.WindowHeight;
                }

                if (Settings.Default.WindowTop != 0)
                {
                    this.Top = Settings.Default.WindowTop;
                }

                if (Settings.Default.WindowLeft != 0)
                {
                    this.Left = Settings.Default.WindowLeft;
                }

                if (Settings.Default.WindowState != System.Windows.WindowState.Minimized)
                {
                    // Applying the state after the bounds means a restored Maximized window
                    // returns to the saved normal bounds when un-maximized.
                    this.WindowState = Settings.Default.WindowState;
                }

                // Clamping covers bounds saved on a monitor that is no longer attached or has a
                // different resolution.
                AdjustWindowDisplay(this);
            }
        }

        /// <summary>
        /// Minimized is never saved, so the last non-minimized state is kept. When the window is
        /// not Normal, RestoreBounds holds its un-maximized bounds, so those are saved instead of
        /// the screen-filling size.
        /// </summary>
        private void SaveWindowStateToSettings()
        {
            if (!this.settingsResetAndClose)
            {
                if (this.WindowState != System.Windows.WindowState.Minimized)
                {
                    Settings.Default.WindowState = this.WindowState;
                }

                // Save our window location and state for next time.
                if (this.WindowState == System.Windows.WindowState.Normal)
                {
                    Settings.Default.WindowHeight = this.Height;
                    Settings.Default.WindowWidth = this.Width;
                    Settings.Default.WindowTop = this.Top;
                    Settings.Default.WindowLeft = this.Left;
                }
                else
                {
                    Settings.Default.WindowHeight = this.RestoreBounds.Height;
                    Settings.Default.WindowWidth = this.RestoreBounds.Width;
                    Settings.Default.WindowTop = this.RestoreBounds.Top;
                    Settings.Default.WindowLeft = this.RestoreBounds.Left;
                }
            }
        }

        /// <summary>
        /// Sets the app-wide wait cursor. The DispatcherTimer constructor that takes a callback
        /// starts the timer at once; with a zero interval and ApplicationIdle priority it ticks as
        /// soon as pending work is done, and dispatcherTimer_Tick then clears the cursor. Passing
        /// false clears the cursor immediately.
        /// </summary>
        private void SetBusyState(bool busy)
        {
            Mouse.OverrideCursor = busy ? Cursors.Wait : null;
            if (busy)
            {
                DispatcherTimer dispatcherTimer = new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
            }
        }

        /// <summary>
        /// Decides whether a license can go into the report. Each check can only exclude: corrupted
        /// dongles and licenses with pending changes are dropped, password-protected ones need
        /// authentication, and locked ones are kept only if they are distribution licenses with a
        /// compatible master available. Example: a locked distribution license with a master
        /// available is kept; a locked non-distribution license is dropped.
        /// </summary>
        private bool ShowLicenseReportWindowDongleFilter(LicenseViewModel viewModel)
        {
            bool includeLicense = (!viewModel.IsDongleCorrupted);
            if (includeLicense && viewModel.HasChanges)
            {
                includeLicense = false;
            }
            if (includeLicense && viewModel.IsPasswordProtected)
            {
                includeLicense = viewModel.IsAuthenticated;
            }
            if (includeLicense && viewModel.IsLocked)
            {
                includeLicense = false;
                if (viewModel.IsDistribution)
                {
                    includeLicense = viewModel.IsCompatibleMasterAvailable;
                }
            }
            return includeLicense;
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the lists and combo boxes inside the tabs; the
            // Source check limits this to real tab switches, and only a switch to the license tab
            // re-sizes the policy column.
            if ((e.Source is TabControl) && (this.tabControl.SelectedIndex == 0))
            {
                this.viewModel_SelectedLicenseSelectedAccessPolicyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Queued so the focus change happens after the new policy's bindings update; the name box
        /// is focused and its text selected so typing replaces it.
        /// </summary>
        private void viewModel_AccessPolicyCreated(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Set a visual indicator that the access policy needs a name.
                FocusManager.SetFocusedElement(this, this.textBoxAccessPolicyName);
                Keyboard.Focus(this.textBoxAccessPolicyName);
                this.textBoxAccessPolicyName.SelectAll();
            }
            ), DispatcherPriority.Normal);
        }
        
        /// <summary>
        /// Lets the user pick a .dlsc file, starting in the desktop folder, and activates it
        /// through a new install/update view model for the selected license; cancelling does
        /// nothing.
        /// </summary>
        private void viewModel_RequestPromptForPCLicenseToActivate(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "dlsc";
            dlg.Filter = "License Files (*.dlsc) | *.dlsc";
            dlg.Title = StringsResource.res_LicenseActivateSelect;
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                InstallUpdateLicenseViewModel viewModel = CreateInstallUpdateLicenseViewModelForSelectedLicense();
                viewModel.ActivateLicense(dlg.FileName);
            }
        }

        /// <summary>
        /// Same file picker as activation, but the chosen file goes to UpdatePCLicenseForAnother.
        /// </summary>
        private void viewModel_RequestPromptForPCLicenseToUpdate(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "dlsc";
            dlg.Filter = "License Files (*.dlsc) | *.dlsc";
            dlg.Title = StringsResource.res_LicenseUpdateSelect;
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                InstallUpdateLicenseViewModel viewModel = CreateInstallUpdateLicenseViewModelForSelectedLicense();
                viewModel.UpdatePCLicenseForAnother(dlg.FileName);
            }
        }

        /// <summary>
        /// The event can be raised from a non-UI thread; CheckAccess moves the resize onto the
        /// dispatcher in that case and runs it directly otherwise.
        /// </summary>
        private void viewModel_SelectedLicenseSelectedAccessPolicyChanged(object sender, EventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    ResizeAccessPolicyColumn();
                }
                ), DispatcherPriority.Normal);
            }
            else
            {
                ResizeAccessPolicyColumn();
            }
        }

        /// <summary>
        /// Forces the fourth column of the WACN/System ID list to fit its content again. A GridView
        /// column only re-measures when its Width changes, so an auto (NaN) width is first pinned
        /// to its actual width and then set back to NaN. Nothing happens unless the view has
        /// exactly four columns.
        /// </summary>
        private void ResizeAccessPolicyColumn()
        {
            GridView view = this.listViewWacnSystemIdPolicy.View as GridView;
            if (view != null)
            {
                if (view.Columns.Count == 4)
                {
                    GridViewColumn column = view.Columns[3];
                    if (double.IsNaN(column.Width))
                    {
                        column.Width = column.ActualWidth;
                    }
                    column.Width = double.NaN;
                }
            }
        }

        /// <summary>
        /// The password window gets the selected license directly and is shown modally over this
        /// window.
        /// </summary>
        private void viewModel_RequestShowConfigurePasswordDialog(object sender, EventArgs e)
        {
            ConfigurePasswordWindow configurePasswordWindow = new ConfigurePasswordWindow(viewModel.SelectedLicense);
            configurePasswordWindow.Owner = this;
            configurePasswordWindow.ShowDialog();
        }

        /// <summary>
        /// The copy dialog opens only if the view model can build a copy view model for the
        /// selected license; null means no valid destination distribution dongles, which is
        /// reported in a message box.
        /// </summary>
        private void viewModel_RequestShowCopyDongleDialog(object sender, EventArgs e)
        {
            CopyDonglesViewModel copyDonglesViewModel = this.viewModel.CreateCopyDonglesViewModelForSelectedLicense();
            if (copyDonglesViewModel != null)
            {
                copyDonglesViewModel.RequestPerformCopy += copyViewModel_RequestPerformCopy;
                CopyDonglesWindow copyDonglesWindow = new CopyDonglesWindow(copyDonglesViewModel);
                copyDonglesWindow.Owner = this;
                copyDonglesWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(this,
                                StringsResource.res_NoValidDestinationDistributionDonglesWereFound,
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Raised from within the open copy dialog; the progress window opens modally on top of it,
        /// owned by the main window.
        /// </summary>
        private void copyViewModel_RequestPerformCopy(object sender, EventArgs e)
        {
            CopyDonglesViewModel viewModel = sender as CopyDonglesViewModel;
            if (viewModel != null)
            {
                CopyDonglesProgressWindow copyDonglesProgressWindow = new CopyDonglesProgressWindow(viewModel.CreateCopyDonglesProgressViewModel());
                copyDonglesProgressWindow.Owner = this;
                copyDonglesProgressWindow.ShowDialog();
            }
        }

        private void viewModel_RequestShowCopySecurityKeysDialog(object sender, EventArgs e)
        {
            CopySecurityKeysViewModel copySecurityKeysViewModel = this.viewModel.CreateCopySecurityKeysViewModelForSelectedLicense();
            if (copySecurityKeysViewModel != null)
            {
                copySecurityKeysViewModel.RequestPerformCopy += copySecurityKeysViewModel_RequestPerformCopy;
                CopySecurityKeysWindow copySecurityKeysWindow = new CopySecurityKeysWindow(copySecurityKeysViewModel);
                copySecurityKeysWindow.Owner = this;
                copySecurityKeysWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(this,
                                StringsResource.res_NoValidDestinationDonglesWereFound,
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// First asks for new security key passwords (IsCopying set, title with password rules) and
        /// refreshes the selected license if they are valid. Then the copy progress window opens in
        /// both branches, receiving that passwords view model as it is.
        /// </summary>
        private void copySecurityKeysViewModel_RequestPerformCopy(object sender, EventArgs e)
        {
            CopySecurityKeysViewModel viewModel = sender as CopySecurityKeysViewModel;
            if (viewModel != null)
            {
                SecurityKeysPasswordsViewModel securityKeysViewModel = this.viewModel.CreateSecurityKeysPasswordsViewModelForSelectedLicense(false);
                if (securityKeysViewModel != null)
                {
                    securityKeysViewModel.IsCopying = true;
                    securityKeysViewModel.CreateSecurityKeyTitle = StringsResource.res_CopySecurityKeysCreatePasswordsWindowTitle + Environment.NewLine + Environment.NewLine + StringsResource.res_PasswordRules;
                    SecurityKeysPasswordsWindow securityKeysPasswordsWindow = new SecurityKeysPasswordsWindow(securityKeysViewModel);
                    securityKeysPasswordsWindow.Owner = this;
                    securityKeysPasswordsWindow.ShowDialog();
                    if (securityKeysViewModel.ArePasswordsValid)
                    {
                        this.viewModel.RefreshSelectedLicense();
                    }
                }
                else
                {
                    MessageBox.Show(this,
                                    StringsResource.res_NoValidDestinationDonglesWereFound,
                                    Application.Current.MainWindow.Title,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Information);
                }

                // Opened even when the passwords window was skipped or closed without valid
                // passwords; the progress view model gets securityKeysViewModel unchanged.
                CopySecurityKeysProgressWindow window = new CopySecurityKeysProgressWindow(viewModel.CreateCopySecurityKeysProgressViewModel(securityKeysViewModel));
                window.Owner = this;
                window.ShowDialog();
            }
        }

        /// <summary>
        /// The true argument marks the admin-password variant of the window; the user-password
        /// handler below passes false.
        /// </summary>
        private void viewModel_RequestShowChangeSecurityKeysAdminPasswordDialog(object sender, EventArgs e)
        {
            SecurityKeysPasswordsViewModel securityKeysViewModel = this.viewModel.ChangeSecurityKeysAdminPasswordsViewModelForSelectedLicense();
            if (securityKeysViewModel != null)
            {
                securityKeysViewModel.IsAdminChanging = true;

                SecurityKeysPasswordsWindow securityKeysPasswordsWindow = new SecurityKeysPasswordsWindow(securityKeysViewModel, true);
                securityKeysPasswordsWindow.Owner = this;
                securityKeysPasswordsWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(this,
                                StringsResource.res_NoValidDestinationDonglesWereFound,
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// For a distribution license, the security keys admin password is asked for first; the
        /// change then goes ahead only if the license is admin-authenticated, so cancelling that
        /// prompt stops here.
        /// </summary>
        private void viewModel_RequestShowChangeSecurityKeysUserPasswordDialog(object sender, EventArgs e)
        {
            if ((bool)viewModel.SelectedLicenseIsDistribution)
            {
                EnterPasswordWindow enterPasswordWindow = new EnterPasswordWindow(this.viewModel.SelectedLicense, EnterPasswordWindow.DialogMode.SecurityKeys);
                enterPasswordWindow.Owner = this;
                enterPasswordWindow.ShowDialog();
            }

            // If we're authenticated continue, otherwise abort.
            if (this.viewModel.SelectedLicense.IsSecurityKeysAdminAuthenticated)
            {
                SecurityKeysPasswordsViewModel securityKeysViewModel = this.viewModel.ChangeSecurityKeysUserPasswordsViewModelForSelectedLicense();
                if (securityKeysViewModel != null)
                {
                    securityKeysViewModel.IsUserChanging = true;

                    SecurityKeysPasswordsWindow securityKeysPasswordsWindow = new SecurityKeysPasswordsWindow(securityKeysViewModel, false);
                    securityKeysPasswordsWindow.Owner = this;
                    securityKeysPasswordsWindow.ShowDialog();
                }
                else
                {
                    MessageBox.Show(this,
                                    StringsResource.res_NoValidDestinationDonglesWereFound,
                                    Application.Current.MainWindow.Title,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// After the dialog closes, the license is refreshed only if the passwords entered were
        /// valid; a null view model means no dongle can take new passwords.
        /// </summary>
        private void viewModel_RequestShowCreateSecurityKeysPasswordsDialog(object sender, EventArgs e)
        {
            SecurityKeysPasswordsViewModel viewModel = this.viewModel.CreateSecurityKeysPasswordsViewModelForSelectedLicense(false);
            if (viewModel != null)
            {
                SecurityKeysPasswordsWindow securityKeysPasswordsWindow = new SecurityKeysPasswordsWindow(viewModel);
                securityKeysPasswordsWindow.Owner = this;
                securityKeysPasswordsWindow.ShowDialog();
                if (viewModel.ArePasswordsValid)
                {
                    this.viewModel.RefreshSelectedLicense();
                }
            }
            else
            {
                MessageBox.Show(this,
                                StringsResource.res_NoValidDestinationDonglesWereFound,
                                Application.Current.MainWindow.Title,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// isMessageBoxOpen makes AreModalDialogsOpen report the box while it is up, and the
        /// finally block clears it even if Show throws. The chosen button is written into e.Result
        /// for the raising view model to read.
        /// </summary>
        private void viewModel_RequestShowMessageBox(object sender, MessageBoxEventArgs e)
        {
            this.isMessageBoxOpen = true;
            try
            {
                e.Result = MessageBox.Show(this,
                                           e.Message,
                                           Application.Current.MainWindow.Title,
                                           e.Buttons,
                                           e.Image);
            }
            finally
            {
                this.isMessageBoxOpen = false;
            }
        }

        /// <summary>
        /// RetFileName is cleared first, so an empty string tells the caller the dialog was
        /// cancelled; otherwise it holds the chosen path.
        /// </summary>
        private void viewModel_RequestShowOpenFileDialog(object sender, FileDialogEventArgs args)
        {
            args.RetFileName = string.Empty;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = args.Title;
            dlg.FileName = args.FileName;
            dlg.DefaultExt = args.DefaultExtension;
            dlg.Filter = args.Filter;
            dlg.InitialDirectory = args.InitialDirectory;
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                args.RetFileName = dlg.FileName;
            }
        }

        /// <summary>
        /// Same contract as the open dialog: empty RetFileName means cancelled.
        /// </summary>
        private void viewModel_RequestShowSaveFileDialog(object sender, FileDialogEventArgs args)
        {
            args.RetFileName = string.Empty;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = args.Title;
            dlg.FileName = args.FileName;
            dlg.DefaultExt = args.DefaultExtension;
            dlg.Filter = args.Filter;
            dlg.InitialDirectory = args.InitialDirectory;
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                args.RetFileName = dlg.FileName;
            }
        }

        private void viewModel_RequestShowHelpTableOfContents(object obj, EventArgs e)
        {
            HelpProvider.ShowHelpTableOfContents();
        }

        /// <summary>
        /// Installation goes through a modal InstallLicense window built around a new view model
        /// for the selected license.
        /// </summary>
        private void viewModel_RequestShowInstallLicenseDialog(object sender, EventArgs e)
        {
            InstallLicense installLicense = new InstallLicense(CreateInstallUpdateLicenseViewModelForSelectedLicense());
            installLicense.Owner = this;
            installLicense.ShowDialog();
        }

        private void viewModel_RequestShowProgressDialog(object sender, EventArgs e)
        {
            InstallUpdateLicenseViewModel viewModel = sender as InstallUpdateLicenseViewModel;
            if (viewModel != null)
            {
                ProgressBar progressBar = new ProgressBar(viewModel);
                progressBar.Owner = this;
                progressBar.ShowDialog();
            }
        }

        /// <summary>
        /// No window is opened here; the update command runs directly on a new view model, which
        /// raises its own dialog requests back to this window.
        /// </summary>
        private void viewModel_RequestShowUpdateLicenseDialog(object sender, EventArgs e)
        {
            InstallUpdateLicenseViewModel viewModel = CreateInstallUpdateLicenseViewModelForSelectedLicense();
            viewModel.UpdateLicenseCommand.Execute(null);
        }

        /// <summary>
        /// Only licenses the view model reports as updatable are passed in, together with this
        /// window's dispatcher for the view model's UI-thread work.
        /// </summary>
        private void viewModel_RequestShowUpdateMultipleLicensesDialog(object sender, EventArgs e)
        {
            IList<LicenseViewModel> updatableLicenses = this.viewModel.GetUpdatableLicenses();

            UpdateMultipleLicensesViewModel updateMultipleLicensesViewModel = new UpdateMultipleLicensesViewModel(this.Dispatcher, updatableLicenses);
            updateMultipleLicensesViewModel.RequestPerformUpdate += updateMultipleViewModel_RequestPerformUpdate;

            UpdateMultipleLicensesWindow updateMultipleLicensesWindow = new UpdateMultipleLicensesWindow(updateMultipleLicensesViewModel);
            updateMultipleLicensesWindow.Owner = this;
            updateMultipleLicensesWindow.ShowDialog();
        }

        /// <summary>
        /// Raised from the open update dialog; the progress window opens on top of it, owned by the
        /// main window.
        /// </summary>
        private void updateMultipleViewModel_RequestPerformUpdate(object sender, EventArgs e)
        {
            UpdateMultipleLicensesViewModel viewModel = sender as UpdateMultipleLicensesViewModel;
            if (viewModel != null)
            {
                UpdateMultipleLicensesProgressWindow updateMultipleLicensesProgressWindow = new UpdateMultipleLicensesProgressWindow(viewModel.CreateUpdateMultipleLicensesProgressViewModel());
                updateMultipleLicensesProgressWindow.Owner = this;
                updateMultipleLicensesProgressWindow.ShowDialog();
            }
        }

        /// <summary>
        /// The filtered sequence is lazy, so ShowLicenseReportWindowDongleFilter runs once for
        /// Count and again when the collection is built. If any license is filtered out, the user
        /// is told, and the report still opens with the rest.
        /// </summary>
        private void viewModel_RequestShowLicenseReportWindow(object sender, EventArgs e)
        {
            IEnumerable<LicenseViewModel> licenses = this.viewModel.Licenses.Where(ShowLicenseReportWindowDongleFilter);
            if (licenses.Count() < this.viewModel.Licenses.Count)
            {
                MessageBox.Show(StringsResource.res_LicenseReportLicensesUnavailable,
                                StringsResource.res_LicenseReport,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
            LicenseReportViewModel licenseReportViewModel = new LicenseReportViewModel(new ObservableCollection<LicenseViewModel>(licenses), this.viewModel.SelectedLicense);
            LicenseReportWindow licenseReportWindow = new LicenseReportWindow(licenseReportViewModel);
            licenseReportWindow.Owner = this;
            licenseReportWindow.ShowDialog();
        }

        /// <summary>
        /// Skipped while another modal dialog or message box is open, so password prompts never
        /// stack over one another.
        /// </summary>
        private void viewModel_RequestShowEnterPasswordDialog(object sender, EventArgs e)
        {
            if (!AreModalDialogsOpen())
            {
                EnterPasswordWindow enterPasswordWindow = new EnterPasswordWindow(this.viewModel.SelectedLicense, EnterPasswordWindow.DialogMode.Dongle);
                enterPasswordWindow.Owner = this;
                enterPasswordWindow.ShowDialog();
            }
        }

        /// <summary>
        /// If no security keys passwords exist yet, tries to create them first; if they still do
        /// not exist, for example because the user cancelled, shows a warning and returns without
        /// the password prompt.
        /// </summary>
        private void viewModel_RequestShowSecurityKeysEnterPasswordDialog(object sender, EventArgs e)
        {
            if (!this.viewModel.SelectedLicense.AreSecurityKeysPasswordsSet)
            {
                // Attempt to create a new password... which may fail if the user
                // cancels out, or all Dongles are already configured.
                this.viewModel.OnCreateSecurityKeys(null);

                // If they cancel out or the attempt fails let them know that a password
                // is required, and abort.
                if (!this.viewModel.SelectedLicense.AreSecurityKeysPasswordsSet)
                {
                    MessageBox.Show(this,
                                    StringsResource.res_PasswordsMustBeCreatedBeforeImporting,
                                    Application.Current.MainWindow.Title,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                    return;
                }
            }

            EnterPasswordWindow enterPasswordWindow = new EnterPasswordWindow(this.viewModel.SelectedLicense, EnterPasswordWindow.DialogMode.SecurityDevice);
            enterPasswordWindow.Owner = this;
            enterPasswordWindow.ShowDialog();
        }

        private void viewModel_RequestShowSecurityKeysAuthenticatePasswordDialog(object sender, EventArgs e)
        {
            if (!this.viewModel.SelectedLicense.IsSecurityKeysAdminAuthenticated)
            {
                EnterPasswordWindow enterPasswordWindow = new EnterPasswordWindow(this.viewModel.SelectedLicense, EnterPasswordWindow.DialogMode.SecurityKeys);
                enterPasswordWindow.Owner = this;
                enterPasswordWindow.ShowDialog();
            }

            // This is needed because SelectedLicense instance may have changed after
            // we've exited the dialog window.
            this.viewModel.RefreshSelectedLicense();
        }

        /// <summary>
        /// The wait cursor stays until the dispatcher goes idle; see SetBusyState.
        /// </summary>
        private void viewModel_RequestShowWaitCursor(object sender, EventArgs e)
        {
            SetBusyState(true);
        }

        /// <summary>
        /// Dongles are written in the same order as the license list (type, name, id); the using
        /// block disposes the progress window once ShowDialog returns.
        /// </summary>
        private void viewModel_RequestWriteDongles(object sender, WriteDonglesEventArgs e)
        {
            using (WriteDonglesProgressWindow window = new WriteDonglesProgressWindow(e.DonglesToWrite.OrderBy(x => x.TypeSortIndex).ThenBy(x => x.Name).ThenBy(x => x.IdForSorting).ToList()))
            {
                window.Owner = this;
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Queued so the new row is bound before the minimum-ID box gets focus, prompting the user
        /// to fill in the range.
        /// </summary>
        private void viewModel_TalkGroupIdAdded(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Set a visual indicator that some data needs to be set.
                FocusManager.SetFocusedElement(this, this.textBoxTalkGroupIdMin);
                Keyboard.Focus(this.textBoxTalkGroupIdMin);
            }
            ), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Same deferred focus as for talk groups, on the unit ID minimum box.
        /// </summary>
        private void viewModel_UnitIdAdded(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Set a visual indicator that some data needs to be set.
                FocusManager.SetFocusedElement(this, this.textBoxUnitIdMin);
                Keyboard.Focus(this.textBoxUnitIdMin);
            }
            ), DispatcherPriority.Normal);
        }

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Set on the first Dispose call so later calls do nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// True only while viewModel_RequestShowMessageBox has a message box open; read by
        /// AreModalDialogsOpen.
        /// </summary>
        private bool isMessageBoxOpen;
        /// <summary>
        /// Created in the constructor; set to null by Dispose(true).
        /// </summary>
        private AdminViewModel viewModel;
        /// <summary>
        /// Set when corrupt settings were reset; OnContentRendered then shows an information
        /// message.
        /// </summary>
        private bool settingsReset;
        /// <summary>
        /// Set when the reset itself failed; it blocks restoring and saving window state and
        /// settings and makes OnContentRendered shut down the application.
        /// </summary>
        private bool settingsResetAndClose;

        #endregion
    }
}
