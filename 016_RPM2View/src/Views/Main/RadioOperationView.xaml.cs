/*
 * Code-behind for the radio operation screen. It links the connection grid, the operation toggle
 * buttons and the personality, load code, voice audio, user profile and event-log panels to a
 * RadioOperationViewModel, found through Caliburn.Micro's ViewModelLocator, and to the shell's
 * RPMShellViewModel. On Loaded it copies application settings and the connection-type choice into
 * the view model, subscribes to its events, and waits until the dispatcher is idle to set up
 * connections for the first time. Many actions and view-model events end in ValidateError. For the
 * current operation, ValidateError writes the reason an action is blocked into the tooltip of an
 * overlay rectangle; an empty tooltip hides the overlay and sets the view model's matching flag so
 * the button can be used. FocusGrid puts the grid selection back from the view model's
 * SelectedConnections.
 */
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;
using static RPM2_Utilities.Translator;
using RPM2_View.Helper;
using RPM2_View.Properties;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Diagnostics;
using System.ComponentModel;

namespace RPM2_View.Views.Main
{
    public partial class RadioOperationView
    {
        #region Fields:

        /// <summary>
        /// Set to true by the constructor and by operation switches. txtReadPersonality_TextChanged
        /// clears it once it has re-applied the operation layout.
        /// </summary>
        private bool isOperationChanged;
        /// <summary>
        /// True until the connection-type radio buttons have been copied into the view model once
        /// on Loaded. It is also cleared when the view model reports IsWriteSelected, which skips
        /// that copy.
        /// </summary>
        private bool _isdefaultconnectiontypeset;
        private RadioOperationViewModel _radioOperationViewModel;

        /// <summary>
        /// Finds the view model for this view the first time it is needed. While the lookup returns
        /// null it is tried again on each access, so callers still check for null.
        /// </summary>
        private RadioOperationViewModel RadioOperationVM
        {
            get
            {
                if (_radioOperationViewModel == null)
                {
                    _radioOperationViewModel = ViewModelLocator.LocateForView(this) as RadioOperationViewModel;
                }
                return _radioOperationViewModel;
            }
        }

        /// <summary>
        /// Upper-cased names of the personalities chosen for writing. ValidateError rebuilds it
        /// from SelectedPersToWrite, and the checkbox handlers add and remove entries.
        /// </summary>
        private List<string> selectedPersonalityName = new List<string>();
        /// <summary>
        /// Names of the checked user profiles. The user-profile checkbox handlers keep it up to
        /// date, and ValidateError rebuilds it from the checked items in listProgramUP.
        /// </summary>
        private List<string> selectedUserProfileName = new List<string>();
        /// <summary>
        /// Personality model objects whose checkbox is checked. SelectedRadioTypeCompare reads it,
        /// and UpdateWritePersonalityCollection removes entries that are no longer in
        /// SelectedPersToWrite.
        /// </summary>
        private List<object> selectedPersonalityList = new List<object>();
        /// <summary>
        /// Set only while chkUPClicked checks or unchecks every user profile, so that the per-item
        /// Checked handler does not ask to save each profile separately.
        /// </summary>
        private bool _isAllUserProfileChecked;
        /// <summary>
        /// Shell view model. Loaded takes it from the parent RPMShellView. Other handlers locate it
        /// from the main window if it is still null.
        /// </summary>
        private RPMShellViewModel _rpmShellViewModel;
        private RPMShellView _rpmShellViewObj;
        /// <summary>
        /// Override view model, looked up again for wndoverrideView each time the Write validation
        /// or the Specify click runs.
        /// </summary>
        private OverrideViewModel overVM;
        /// <summary>
        /// Decides whether, in Write mode, a grid selection change also triggers ToggleSelection
        /// and ValidateError. Other operations always trigger both.
        /// </summary>
        bool isrecordselcclear = true;
        /// <summary>
        /// Radio type of the last selected grid record, computed during Write validation. The Unity
        /// space check and SelectedRadioTypeCompare read it afterwards.
        /// </summary>
        string prevcurrradio = string.Empty;

        //If any persionality has invalid error then radio write buttone disables
        Dictionary<string, bool> OvrPersContainsErrsDic = new Dictionary<string, bool>();

        #endregion

        #region Constructor:

        /// <summary>
        /// Sets the initial state of the buttons and overlays and subscribes to control, settings
        /// and license events. The view model does not exist yet, so all work that needs it waits
        /// for Loaded.
        /// </summary>
        public RadioOperationView()
        {
            this.InitializeComponent();
            // Port and clear buttons stay disabled until grid records are selected.
            // SelectedItemsChanged and ValidateError enable them.
            this.btnPortSelected.IsEnabled = false;
            this.btnClear.IsEnabled = false;
            this.rectNameClear.Visibility = Visibility.Collapsed;
            _isdefaultconnectiontypeset = true;

            this.Loaded += ReadPersonalityViewModel_Loaded;
            this.Unloaded += ReadPersonalityViewModel_Unloaded;
            this.grdConnectionList.Records.CollectionChanged += Records_CollectionChanged;

            this.txtSearch.KeyDown += txtSearch_KeyDown;
            this.BtnImport.Click += BtnImport_Click;
            this.BtnCsv.Click += BtnCsv_Click;
            this.btnPersonalityOperation.IsChecked = true;
            this.txtReadPersonality.TextChanged += txtReadPersonality_TextChanged;
            isOperationChanged = true;
            // WPF class handlers fire for every ListBoxItem in the application, not only for those
            // in this view. MouseLeftButtonDownClassHandler therefore checks that the clicked
            // element belongs to listPersonalities2 before acting.
            EventManager.RegisterClassHandler(typeof(ListBoxItem), UIElement.PreviewMouseDownEvent, new RoutedEventHandler(this.MouseLeftButtonDownClassHandler));
            // Starts with multi-record selection. txtReadPersonality_TextChanged and the
            // RadioScreenUpdated handler switch it to single selection for some operations and
            // connection types.
            grdConnectionList.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Extended;
            // SettingChanging fires before the new value is stored, so the handler reads
            // e.NewValue instead of the setting itself.
            Properties.Settings.Default.SettingChanging += Default_SettingChanging;
            rdBtnWifi.IsEnabledChanged += rdBtnWifi_IsEnabledChanged;
            AACUtility.Instance.LicensesChanged += Instance_LicensesChanged;
            _rpmShellViewObj = Application.Current.MainWindow as RPMShellView;
        }

        /// <summary>
        /// Removes the list and connection subscriptions made on Loaded, including the personality
        /// collection handler, so an unloaded view no longer reacts to view-model changes.
        /// </summary>
        private void ReadPersonalityViewModel_Unloaded(object sender, RoutedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                RadioOperationVM.PersonalityListChanged -= RadioOperationView_CollectionChanged;
                RadioOperationVM.ConnectionsChanged -= RadioOperationView_ConnectionsChanged;
                if (listPersonalities2.ItemsSource != null)
                {
                    INotifyCollectionChanged collection = listPersonalities2.ItemsSource as INotifyCollectionChanged;
                    if (collection != null)
                    {
                        collection.CollectionChanged -= this.PersonalityListCollectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Turns on the view-model flag whose translated name equals the DefaultConnectionType
        /// setting. It does not clear the other two flags.
        /// </summary>
        private void DefalutConnectionTypeSet()
        {
            if (RadioOperationVM != null)
            {
                // The setting holds the translated display text, so the comparison only matches
                // when the setting was saved in the current UI language.
                if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListCom").ToString())
                {
                    //COM highest priority
                    RadioOperationVM.COM = true;
                }

                if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListUsb").ToString())
                {
                    //USB second priority
                    RadioOperationVM.USB = true;
                }

                if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListWiFi").ToString())
                {
                    //Wifi last priority
                    RadioOperationVM.WIFI = true;
                }
            }
        }

        /// <summary>
        /// Unlike DefalutConnectionTypeSet, sets all three flags explicitly: true for the type that
        /// matches the setting and false for the rest. If nothing matches, all three end up false.
        /// </summary>
        private static void DefalutConnectionTypeSetViewModel(RadioOperationViewModel vm)
        {
            if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListCom").ToString())
            {
                vm.COM = true;
            }
            else
            {
                vm.COM = false;
            }

            if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListUsb").ToString())
            {
                vm.USB = true;
            }
            else
            {
                vm.USB = false;
            }

            if (RPM2_View.Properties.Settings.Default.DefaultConnectionType == Translate.Translate("DefaultConnectionTypeListWiFi").ToString())
            {
                vm.WIFI = true;
            }
            else
            {
                vm.WIFI = false;
            }
        }

        /// <summary>
        /// A license change can change AACValidation, which decides the load-code overlay, so the
        /// tooltips are recomputed.
        /// </summary>
        private void Instance_LicensesChanged(object sender, EventArgs e)
        {
            ValidateError();
        }

        /// <summary>
        /// Runs whenever the Wi-Fi button's enabled state changes. It acts only when both Wi-Fi and
        /// COM are disabled.
        /// </summary>
        private void rdBtnWifi_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!rdBtnWifi.IsEnabled && !rdBtnCOM.IsEnabled)
            {
                //default to USB if Wi-Fi and COM are disabled
                rdBtnUSB.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
            }
        }

        /// <summary>
        /// Copies a changed application setting into the matching view-model property as soon as it
        /// is changed. Setting names not listed here are ignored.
        /// </summary>
        private void Default_SettingChanging(object sender, SettingChangingEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                if (e.SettingName == "EnableWIFI")
                    RadioOperationVM.IsWiFiEnabled = (bool)e.NewValue;
                else if (e.SettingName == "SSID")
                    RadioOperationVM.SSID = e.NewValue.ToString();
                else if (e.SettingName == "ExitProgMode")
                {
                    // Only the exact text "After Read and Write" maps to mode 0. Any other value,
                    // including other wording, maps to mode 1.
                    if (e.NewValue.ToString() == "After Read and Write")
                        RadioOperationVM.ExitProgramModeNumber = 0;
                    else
                        RadioOperationVM.ExitProgramModeNumber = 1;
                }
                else if (e.SettingName == "SaveBinaryFiles")
                {
                    // Compares the value's text without regard to case, so "True" and "TRUE" both
                    // turn binary saving on. Any other text turns it off.
                    if (e.NewValue.ToString().ToUpper() == "TRUE")
                        RadioOperationVM.SaveBinaryFile = true;
                    else
                        RadioOperationVM.SaveBinaryFile = false;
                }
                else if (e.SettingName == "COMDiscovery")
                {
                    if (e.NewValue.ToString().ToUpper() == "TRUE")
                        RadioOperationVM.EnableCOMDiscovery = true;
                    else
                        RadioOperationVM.EnableCOMDiscovery = false;
                }
            }
        }

        /// <summary>
        /// Re-applies the layout for the view model's current operation whenever the bound text
        /// changes. Read, VA, or a checked COM button forces single-record selection; all other
        /// cases allow multi-select.
        /// </summary>
        private void txtReadPersonality_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                RadioOperationType operation = RadioOperationVM.RadioOperation;
                this.grdConnectionList.FieldLayoutSettings.SelectionTypeRecord = (operation == RadioOperationType.Read || operation == RadioOperationType.VA || rdBtnCOM.IsChecked == true) ? SelectionType.Single : SelectionType.Extended;

                if (RadioOperationVM != null)
                {
                    ValidateError();
                }
                // Whatever its earlier value, the flag ends up false after this handler; it only
                // marks that the layout has been re-applied.
                if (isOperationChanged)
                {
                    this.isOperationChanged = !isOperationChanged;
                }

                // Order matters: the panels are shown first, then the toggle buttons are
                // synchronised (which also reselects grid records), and then the view model is
                // told to refresh its bindings.
                this.ToggleOperation(operation);
                this.ToggleButtons(operation);
                this.ToggleSelection();
                isOperationChanged = false;
            }
        }

        #endregion

        #region Events:

        /// <summary>
        /// Occurs when the key down event is raised i.e. user presses a key.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The filter runs only when Return is pressed, not on every key, so typing does not
            // re-filter the list repeatedly.
            if (RadioOperationVM != null)
            {
                if (e.Key == Key.Return)
                {
                    RadioOperationVM.FilterRadios(this.txtSearch.Text);
                }
            }
        }

        /// <summary>
        /// Grid rows were added, removed or reset, so the selection-dependent bindings and the
        /// tooltips are recomputed.
        /// </summary>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                ToggleSelection();
                ValidateError();
            }
        }

        /// <summary>
        /// Updating the Personality list and Validating Error
        /// </summary>
        private void UpdateWritePersonalityCollection()
        {
            // Rebuilds SelectedPersToWrite so it holds only personalities that still appear in
            // listPersonalities2 and that the view model agrees to keep. Checkboxes of panels not
            // in the selection are unchecked.
            if (RadioOperationVM != null)
            {
                // A new collection is built and assigned at the end, so the view model sees a
                // single replacement instead of many changes one after another.
                ObservableCollection<object> selectedWriteList = new ObservableCollection<object>();
                if (RadioOperationVM.SelectedPersToWrite.Count > 0)
                {
                    for (int i = 0; i < RadioOperationVM.SelectedPersToWrite.Count; i++)
                    {
                        IPersonalityModel personalityModelInterface = (IPersonalityModel)RadioOperationVM.SelectedPersToWrite[i];

                        for (int upCollectionCount = 0; upCollectionCount < listPersonalities2.Items.Count; upCollectionCount++)
                        {
                            // Panels are matched to selected models by name. A selected model
                            // whose name has no panel is dropped from the rebuilt list.
                            if (personalityModelInterface.Name == ((PersonalityPanelViewModel)listPersonalities2.Items[upCollectionCount]).PersonalityName)
                            {
                                if (!selectedWriteList.Contains(personalityModelInterface))
                                {
                                    PersonalityPanelViewModel personalityModel = (PersonalityPanelViewModel)listPersonalities2.Items[upCollectionCount];

                                    // The view model decides whether the matched panel may stay
                                    // selected for writing. If it refuses, the personality is left
                                    // out even though its name matched.
                                    if (RadioOperationVM.PreserveSelectedPersonalitiestoWrite(personalityModel))
                                    {
                                        selectedWriteList.Add(personalityModelInterface);
                                    }
                                }
                            }
                            else if (!RadioOperationVM.SelectedPersToWrite.Cast<IPersonalityModel>().Any(p => p.Name == ((PersonalityPanelViewModel)listPersonalities2.Items[upCollectionCount]).PersonalityName))
                            {
                                // ContainerFromIndex returns null for items whose container has
                                // not been generated, for example virtualised rows. Such items are
                                // skipped here and in the check below.
                                ListBoxItem listBolbItem = this.listPersonalities2.ItemContainerGenerator.ContainerFromIndex(upCollectionCount) as ListBoxItem;
                                if (listBolbItem != null)
                                {
                                    // Assumes the item template's first Grid has the checkbox as
                                    // its first child. Changing that template changes which
                                    // element is cast here.
                                    CheckBox checkBox = (CheckBox)this.FindFirstElementInVisualTree<Grid>(listBolbItem).Children[0];
                                    checkBox.IsChecked = false;
                                }
                            }
                        }

                    }

                    // If no checkbox is checked, then clear list
                    bool personalityIsChecked = false;
                    // Looks at the generated checkboxes only. If none is checked, the rebuilt list
                    // is emptied, even if the name matching above kept entries.
                    for (int upCollectionCount = 0; upCollectionCount < listPersonalities2.Items.Count; upCollectionCount++)
                    {
                        ListBoxItem listBolbItem = this.listPersonalities2.ItemContainerGenerator.ContainerFromIndex(upCollectionCount) as ListBoxItem;
                        if (listBolbItem != null)
                        {
                            CheckBox checkBox = (CheckBox)this.FindFirstElementInVisualTree<Grid>(listBolbItem).Children[0];
                            if ((bool)checkBox.IsChecked)
                            {
                                personalityIsChecked = true;
                                break;
                            }
                        }
                    }

                    if (!personalityIsChecked)
                    {
                        selectedWriteList.Clear();
                    }

                    RadioOperationVM.SelectedPersToWrite = selectedWriteList;
                    ToggleSelection();
                    ValidateError();
                }

                // Runs even when nothing is selected for writing. It drops from
                // selectedPersonalityList any object that is no longer in SelectedPersToWrite. A
                // separate list is used because a List cannot be changed while a foreach is
                // reading it.
                List<object> removeper = new List<object>();
                foreach (var item in selectedPersonalityList)
                {
                    if (!RadioOperationVM.SelectedPersToWrite.Contains(item))
                    {
                        removeper.Add(item);
                    }
                }

                selectedPersonalityList.RemoveAll(a => removeper.Contains(a));
            }
        }

        /// <summary>
        /// Runs each time the view is shown. It copies settings into the view model, sets the
        /// connection type the first time, re-applies the layout, subscribes to view-model events,
        /// and queues the one-time connection setup.
        /// </summary>
        private void ReadPersonalityViewModel_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription when the view is
            // loaded more than once.
            RadioOperationVM.UpdateRadioUserProfileList -= model_UpdateRadioUserProfileList;
            RadioOperationVM.UpdateRadioUserProfileList += model_UpdateRadioUserProfileList;

            RPMShellView rpmParent = RPM2_Utilities.CommonFunctionalities.FindParent<RPMShellView>(this);
            if (rpmParent != null)
            {
                this._rpmShellViewModel = (RPMShellViewModel)ViewModelLocator.LocateForView(rpmParent);
            }

            if (RadioOperationVM != null)
            {
                RadioOperationVM.EnableCOMDiscovery = RPM2_View.Properties.Settings.Default.COMDiscovery;
                // The saved default connection type is applied only before the screen's first full
                // load. Later loads keep the user's current choice.
                if (!RadioOperationVM.IsRadioScreenFirstTimeLoaded)
                {
                    DefalutConnectionTypeSet();
                }

                RadioOperationVM.IsRefreshEnabled = true;
                RadioOperationType operation = RadioOperationVM.RadioOperation;
                // Uses the translated personality header as the default operation name only on the
                // first load and only if no name is set yet.
                if (RadioOperationVM.IsRadioScreenFirstTimeLoaded == false && null == RadioOperationVM.OperationName)
                {
                    RadioOperationVM.OperationName = Translate.Translate("PersonalityHeader").ToString();
                }
                //Loading the exit programming mode settings from properties and set to view model.
                //for default mode = After Read & Write
                if (RPM2_View.Properties.Settings.Default.ExitProgMode == "After Read and Write")
                {
                    RadioOperationVM.ExitProgramModeNumber = 0;
                }
                else
                {
                    RadioOperationVM.ExitProgramModeNumber = 1;
                }
                RadioOperationVM.SaveBinaryFile = RPM2_View.Properties.Settings.Default.SaveBinaryFiles;
                RadioOperationVM.IsWiFiEnabled = RPM2_View.Properties.Settings.Default.EnableWIFI;
                RadioOperationVM.SSID = RPM2_View.Properties.Settings.Default.SSID;
                RadioOperationVM.EnableCOMDiscovery = RPM2_View.Properties.Settings.Default.COMDiscovery;

                if (RadioOperationVM.IsWriteSelected)
                {
                    _isdefaultconnectiontypeset = false;
                }

                // Copies each radio button's checked state into the matching view-model flag, then
                // clears the flag so this runs once per view instance. If no button is checked,
                // the saved default type is used instead.
                if (RadioOperationVM != null && _isdefaultconnectiontypeset)
                {

                    if (rdBtnUSB.IsChecked == true)
                    {
                        RadioOperationVM.USB = true;
                    }
                    else
                    {
                        RadioOperationVM.USB = false;
                    }

                    if (rdBtnWifi.IsChecked == true)
                    {
                        RadioOperationVM.WIFI = true;
                    }
                    else
                    {
                        RadioOperationVM.WIFI = false;
                    }
                    if (rdBtnCOM.IsChecked == true)
                    {
                        RadioOperationVM.COM = true;
                    }
                    else
                    {
                        RadioOperationVM.COM = false;
                    }

                    _isdefaultconnectiontypeset = false;

                    if (rdBtnWifi.IsChecked == false && rdBtnUSB.IsChecked == false && rdBtnCOM.IsChecked == false)
                    {
                        //Setting preference by default connection type
                        DefalutConnectionTypeSetViewModel(RadioOperationVM);
                    }
                }

                // Selections and grid columns are brought back in step before the first
                // validation, so the tooltips reflect the restored state.
                this.UpdateWritePersonalityCollection();
                this.ToggleGridColumns();
                this.ToggleOperation(operation);
                this.ValidateError();

                if (operation == RadioOperationType.Write)
                {
                    // In Write mode, the view model is told again about the personality selection
                    // with empty arguments, so it recomputes anything that depends on that
                    // selection.
                    RadioOperationVM.SelectedPersonalityChanged(null, null);
                }

                RadioOperationVM.PersonalityListChanged += RadioOperationView_CollectionChanged;
                RadioOperationVM.RadioScreenUpdated += RadioOperationView_RadioScreenUpdated;
                RadioOperationVM.RadioOperationChanged += radioOperationViewModel_RadioOperationChanged;
                RadioOperationVM.ConnectionsChanged += RadioOperationView_ConnectionsChanged;
                // Removing before adding keeps exactly one SecurityKeysChanged subscription across
                // repeated loads. The same handler is used as for license changes.
                AACUtility.Instance.SecurityKeysChanged -= Instance_LicensesChanged;
                AACUtility.Instance.SecurityKeysChanged += Instance_LicensesChanged;

                if (listPersonalities2.ItemsSource != null)
                {
                    INotifyCollectionChanged collection = listPersonalities2.ItemsSource as INotifyCollectionChanged;
                    if (collection != null)
                    {
                        // Remove-then-add on the current ItemsSource avoids a second subscription
                        // when the same collection is still bound on reload.
                        collection.CollectionChanged -= this.PersonalityListCollectionChanged;
                        collection.CollectionChanged += this.PersonalityListCollectionChanged;
                    }
                }

                // Moves keyboard focus to the element named dummy, away from the toggle buttons
                // and lists, before connections are set up.
                dummy.Focus();

                // Runs at ApplicationIdle, after pending layout and rendering, so the first
                // connection setup does not delay the screen appearing.
                Dispatcher.CurrentDispatcher
                   .BeginInvoke(new System.Action(() =>
                   {
                       InitiateConnections();
                   }), DispatcherPriority.ApplicationIdle, null);
            }

            // Runs even when the view model could not be found, so the grid selection is still
            // matched to whatever SelectedConnections holds.
            this.FocusGrid();
        }

        /// <summary>
        /// Only removals need handling: a removed personality must leave SelectedPersToWrite and
        /// the checkbox lists. Adds and resets are ignored.
        /// </summary>
        public void PersonalityListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e != null && e.Action == NotifyCollectionChangedAction.Remove)
            {
                UpdateWritePersonalityCollection();
            }
        }

        /// <summary>
        /// Raised when the view model's personality list changes. Bindings and tooltips are
        /// refreshed, but the write selection is not rebuilt here.
        /// </summary>
        private void RadioOperationView_CollectionChanged(object sender, EventArgs e)
        {
            ToggleSelection();
            ValidateError();
        }

        /// <summary>
        /// The Write tooltip depends on whether overrideView is visible, so showing or hiding it
        /// triggers a new validation.
        /// </summary>
        private void overrideView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ValidateError();
        }

        /// <summary>
        /// Depth-first search in visual-tree order. Each child is tested before the search goes
        /// into it, and the first element of type T found is returned. A leaf, or a subtree with no
        /// match, gives null.
        /// </summary>
        private T FindFirstElementInVisualTree<T>(DependencyObject parentElement) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(parentElement);
            if (count == 0)
            {
                return null;
            }

            for (int i = 0; i < count; i++)
            {
                DependencyObject element = VisualTreeHelper.GetChild(parentElement, i);

                if (element != null && element is T)
                {
                    return (T)element;
                }
                else
                {
                    T foundElement = FindFirstElementInVisualTree<T>(element);
                    if (foundElement != null)
                    {
                        return foundElement;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the grid's selected records into a new SelectedConnections collection and enables
        /// the port and clear buttons while at least one record is selected.
        /// </summary>
        private void grdConnectionList_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                XamDataGrid xamDataGrid = (XamDataGrid)sender;

                RadioOperationType radioOperationType = RadioOperationVM.RadioOperation;
                ObservableCollection<RadioConnection> radioConnections = new ObservableCollection<RadioConnection>();
                btnPortSelected.IsEnabled = xamDataGrid.SelectedItems.Records.Count > 0 ? true : false;
                btnClear.IsEnabled = xamDataGrid.SelectedItems.Records.Count > 0 ? true : false;

                foreach (DataRecord record in xamDataGrid.SelectedItems.Records)
                {
                    radioConnections.Add((RadioConnection)record.DataItem);
                }

                RadioOperationVM.SelectedConnections = radioConnections;

                // In Write mode, revalidation on a selection change depends on isrecordselcclear.
                // Other operations always revalidate.
                if (radioOperationType != RadioOperationType.Write || isrecordselcclear)
                {
                    this.ToggleSelection();
                    this.ValidateError();
                }
            }
        }

        /// <summary>
        /// Shared handler for load-code checkboxes. For the select-all box named chkRadioCode,
        /// ToggleCheck runs only when the view model's AllLoadCodes differs from the box, so the
        /// view model follows the box without flipping twice.
        /// </summary>
        public void Checked(object sender, RoutedEventArgs e)
        {
            ValidateError();
            CheckBox chk = sender as CheckBox;
            if (chk != null && chk.Name == "chkRadioCode" && RadioOperationVM != null)
            {

                if (RadioOperationVM.AllLoadCodes != chk.IsChecked.Value)
                {
                    RadioOperationVM.ToggleCheck();
                }
            }

            RadioOperationVM.NotifyofProperties(false);
        }

        /// <summary>
        /// An indeterminate select-all state counts as unchecked, so it clears the user-profile
        /// selection.
        /// </summary>
        public void SelectAllUserProfilesCheckBox(object sender, RoutedEventArgs e)
        {
            bool isChecked = chkUserProfile.IsChecked.HasValue ? chkUserProfile.IsChecked.Value : false;
            if (RadioOperationVM != null)
            {
                this.RadioOperationVM.SelectAllUserProfiles(isChecked);
            }

            ValidateError();
        }

        /// <summary>
        /// Revalidates first, then tells the view model that one audio management file was checked
        /// or unchecked.
        /// </summary>
        public void CheckedVA(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk != null)
            {
                ValidateError();
                RadioOperationVM.NotifyofProperties(false);
                if ((bool)chk.IsChecked)
                {

                    RadioOperationVM.ManageAudioFileChecked();
                }
                else
                {

                    RadioOperationVM.ManageAudioFileUnChecked();
                }
            }
        }

        /// <summary>
        /// Passes this checkbox's state, with indeterminate treated as unchecked, to the view
        /// model, then revalidates.
        /// </summary>
        public void AnyUserProfilesSelectedCheckBox(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            bool isChecked = checkBox.IsChecked.HasValue ? checkBox.IsChecked.Value : false;
            if (this.RadioOperationVM != null)
            {
                this.RadioOperationVM.AnyUserProfilesSelected(isChecked);
            }

            ValidateError();
        }

        public void ButtonRemoveClick(object sender, RoutedEventArgs e)
        {
            if (this.RadioOperationVM != null)
            {
                Button button = (Button)sender;
                this.RadioOperationVM.ClickRemove(button.DataContext);
            }
        }

        /// <summary>
        /// Activates a personality only if the button's data context is still an item of
        /// PersonalityList. Any exception is logged, with message, inner exception and stack trace,
        /// and not rethrown.
        /// </summary>
        public void ButtonActivateClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.RadioOperationVM != null)
                {
                    Button button = (Button)sender;
                    if (button != null && this.RadioOperationVM.PersonalityList != null && button.DataContext != null && this.RadioOperationVM.PersonalityList.Contains(button.DataContext))
                    {
                        this.RadioOperationVM.ClickActivate(button.DataContext);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "Error in ButtonActivateClick()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, this.GetType().Name, message);
            }
        }

        /// <summary>
        /// Same as ButtonActivateClick, but first asks for confirmation with a Yes/No box. Any
        /// answer other than Yes does nothing.
        /// </summary>
        public void ButtonReActivateClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult res = RPMMessageBox.Show(Translate.Translate("ReactivatePersonality").ToString(), MessageBoxButton.YesNo);
                if (this.RadioOperationVM != null && res == MessageBoxResult.Yes)
                {
                    Button button = (Button)sender;
                    if (button != null && this.RadioOperationVM.PersonalityList != null && button.DataContext != null && this.RadioOperationVM.PersonalityList.Contains(button.DataContext))
                    {
                        this.RadioOperationVM.ClickActivate(button.DataContext);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "Error in ButtonReActivateClick()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, this.GetType().Name, message);
            }
        }

        /// <summary>
        /// Errors from activation are logged, with inner exception and stack trace, and not shown
        /// to the user.
        /// </summary>
        public void btnActivateUPClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Button button = (Button)sender;
                ActivateUserProfile(button);
            }
            catch (Exception ex)
            {
                string message = "Error in btnActivateUPClick()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, this.GetType().Name, message);
            }
        }

        /// <summary>
        /// Asks the user to confirm before running the same activation path as btnActivateUPClick.
        /// </summary>
        public void btnReActivateUPClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult res = RPMMessageBox.Show(Translate.Translate("ReActivateUP").ToString(), MessageBoxButton.YesNo);
                if (res == MessageBoxResult.Yes)
                {
                    Button button = (Button)sender;
                    ActivateUserProfile(button);
                }
            }
            catch (Exception ex)
            {
                string message = "Error in btnReActivateUPClick()\n" + ex.Message + "\nInner Exception :\n" + ex.InnerException + "\nStack Trace : \n" + ex.StackTrace;
                Logger.Log(RPMLogType.Error, this.GetType().Name, message);
            }
        }

        /// <summary>
        /// Acts only when the button's data context is an entry of RadioUserProfileList. The None
        /// entry deactivates the current profile; any other entry activates its file. The grid
        /// selection is restored afterwards.
        /// </summary>
        private void ActivateUserProfile(Button cmd)
        {
            if (cmd != null && RadioOperationVM != null && RadioOperationVM.RadioUserProfileList != null)
            {
                if (cmd.DataContext != null && RadioOperationVM.RadioUserProfileList.Contains(cmd.DataContext))
                {
                    RadioUserProfileInformation radioUserProfileInformation = cmd.DataContext as RadioUserProfileInformation;
                    // The name is compared with None upper-cased in the current culture, and the
                    // comparison is case-sensitive. The entry's name must therefore already be
                    // upper case to count as None.
                    if (radioUserProfileInformation != null && radioUserProfileInformation.UserProfileName == CommonFunctionalities.None.ToUpper(CultureInfo.CurrentCulture))
                    {
                        RadioOperationVM.DeactivateUserProfile();

                    }
                    else
                    {
                        RadioOperationVM.ActivateSelectedUserProfileFile(cmd.DataContext as RadioUserProfileInformation);
                    }
                }

                FocusGrid();
            }

        }

        /// <summary>
        /// Collects the names of checked profiles that may be removed and removes them in one
        /// view-model call. The call happens even when the list is empty.
        /// </summary>
        private void ButtonUPRemoveAllClick(object sender, RoutedEventArgs e)
        {
            List<string> removeProfileName = new List<string>();
            if (this.RadioOperationVM != null)
            {
                for (int itr = 0; itr < this.RadioOperationVM.RadioUserProfileList.Count; itr++)
                {
                    RadioUserProfileInformation radioUser = this.RadioOperationVM.RadioUserProfileList[itr];
                    if (radioUser.IsChecked)
                    {
                        // Covert and None can never be removed in bulk. If either is checked, it
                        // is unchecked, so it is left out and no longer appears checked.
                        if (string.Compare(radioUser.UserProfileName, CommonFunctionalities.Covert, true, CultureInfo.CurrentCulture) == 0 ||
                           string.Compare(radioUser.UserProfileName, CommonFunctionalities.None, true, CultureInfo.CurrentCulture) == 0)
                        {
                            radioUser.IsChecked = false;
                        }
                    }

                    if (radioUser.IsChecked)
                    {
                        // An active profile is skipped unless the view model's remove conditions
                        // allow removing it. Inactive profiles need no such check.
                        if (radioUser.IsActiveUP && !RadioOperationVM.CheckUPRemoveConditions(radioUser.UserProfileName))
                        {
                            continue;
                        }

                        if (!string.IsNullOrEmpty(radioUser.UserProfileName))
                        {
                            removeProfileName.Add(radioUser.UserProfileName);
                        }
                    }
                }

                RadioOperationVM.RemoveSelectedUserProfileFiles(removeProfileName);
                FocusGrid();
            }

        }

        /// <summary>
        /// Removes the single profile on the button's row. Covert is refused with a message. An
        /// active profile needs the view model's remove conditions to pass.
        /// </summary>
        private void ButtonUPRemoveClick(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            List<string> removeProfileName = new List<string>();
            if (this.RadioOperationVM != null)
            {
                //Removing user profile from the list
                string profileNametoBeRemoved = (button.DataContext as RadioUserProfileInformation).UserProfileName;
                bool isActiveUP = (button.DataContext as RadioUserProfileInformation).IsActiveUP;
                if (profileNametoBeRemoved.ToUpper(CultureInfo.CurrentCulture) == CommonFunctionalities.Covert.ToUpper(CultureInfo.CurrentCulture))
                {
                    RPMMessageBox.Show(Translate.Translate("CovertRemoveValidation").ToString(), Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                    return;
                }

                if (isActiveUP && !RadioOperationVM.CheckUPRemoveConditions(profileNametoBeRemoved))
                {
                    return;
                }

                if (!string.IsNullOrEmpty(profileNametoBeRemoved))
                {
                    removeProfileName.Add(profileNametoBeRemoved);
                }

                RadioOperationVM.RemoveSelectedUserProfileFiles(removeProfileName);
            }

            FocusGrid();
        }
        /// <summary>
        /// Unchecks the first checked None entry so it is not extracted. It then passes the shell's
        /// count of opened user profiles to the view model's extract-and-save.
        /// </summary>
        private void ExtractSelectedUPFiles(object sender, RoutedEventArgs e)
        {
            foreach (RadioUserProfileInformation radio in RadioOperationVM.RadioUserProfileList)
            {
                if (radio.IsChecked && radio.UserProfileName.ToUpper(CultureInfo.CurrentCulture) == CommonFunctionalities.None.ToUpper(CultureInfo.CurrentCulture))
                {
                    radio.IsChecked = false;
                    break;
                }
            }
            // The shell view model may not have been found on Loaded, so it is looked up again
            // from the main window captured in the constructor.
            if (_rpmShellViewModel == null)
            {
                _rpmShellViewModel = (RPMShellViewModel)ViewModelLocator.LocateForView(_rpmShellViewObj);
            }
            if (RadioOperationVM != null)
            {
                RadioOperationVM.ExtractAndSaveSelectedUPFiles(_rpmShellViewModel.OpenedUPCount);
            }
        }

        /// <summary>
        /// Occurs when a radio event log extraction button is clicked.
        /// Initiates a radio event log extraction and saves all the event logs to a file.
        /// </summary>
        /// <param name="sender">The <see cref="Object" /> instance containing the event data.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ExtractRadioEventLogFile(object sender, RoutedEventArgs e)
        {
            // An empty result means no folder was chosen, and nothing is extracted.
            string extractDirectory = RPM2_View.Helper.Utilities.BrowseFolder(RPM2_View.Properties.Settings.Default.ExportDir);
            if (!string.IsNullOrEmpty(extractDirectory) && this.RadioOperationVM != null)
            {
                RadioOperationVM.ExtractRadioLogFile(extractDirectory);
            }
        }

        #endregion

        #region Methods:

        /// <summary>
        /// Toggles the selection of radio connections based on the value of the isSelectionEnabled property in the view model.
        /// </summary>
        private void ToggleSelection()
        {
            // Invoke is synchronous: the caller waits until the view model has raised its property
            // notifications on the UI thread.
            this.Dispatcher
                .Invoke(new System.Action(() =>
                {
                    if (this.RadioOperationVM != null)
                    {
                        this.RadioOperationVM.NotifyofProperties(true);
                    }
                }));
        }

        /// <summary>
        /// Validates the errors.
        /// This method checks if any error pertaining to the selected opertion is present, based on which the tooltips are generated.
        /// </summary>
        private void ValidateError(object aj = null)
        {
            // Each operation has an overlay rectangle over its action button. The overlay's
            // tooltip holds the blocking reason. Checks assign the tooltip in order, so a later
            // matching check replaces an earlier one, and the in-progress check near the end of
            // each branch wins over the others.
            this.Dispatcher
               .Invoke(new System.Action(() =>
               {
                   if (this.RadioOperationVM != null)
                   {
                       RadioOperationType radioOperation = this.RadioOperationVM.RadioOperation;

                       if (radioOperation == RadioOperationType.LoadCode)
                       {
                           // The tooltip is cleared first so an earlier reason does not stay. The
                           // three checks that follow report only the first problem found: no
                           // radio, then no code, then no license.
                           rectLoadCode.ToolTip = string.Empty;
                           if (this.grdConnectionList.SelectedItems.Records.Count == 0)
                           {
                               rectLoadCode.ToolTip = Translate.Translate("OneRadioSelectionMust").ToString();
                           }
                           else if (!this.RadioOperationVM.IsAnyCodeSelected)
                           {
                               rectLoadCode.ToolTip = Translate.Translate("AtleastOneLoadCodeSelect").ToString();
                           }
                           else if (!RadioOperationVM.AACValidation)
                           {
                               rectLoadCode.ToolTip = "A license must be attached to load code into the radio";
                           }

                           // Selecting LTE together with other radio codes replaces any earlier
                           // reason and shows the overlay right away.
                           if (RadioOperationVM.IsLTEandOtherRadioCodeSelected)
                           {
                               rectLoadCode.Visibility = Visibility.Visible;
                               rectLoadCode.ToolTip = Translate.Translate("RadioCodeEncryfirmwareRemoveMsg").ToString();
                           }

                           // Over COM only one radio can take a load code, so selecting several
                           // replaces the earlier reason.
                           if (this.grdConnectionList.SelectedItems.Records.Count > 1 && rdBtnCOM.IsChecked.Value)
                           {
                               rectLoadCode.ToolTip = Translate.Translate("OnlyOneRadioSelectionMust").ToString();
                           }

                           // The XL200/Unity checks run only over USB or Wi-Fi and only when no
                           // earlier reason was set. Result 1 and result 2 give different
                           // messages; any other value adds nothing.
                           if ((rdBtnUSB.IsChecked == true || rdBtnWifi.IsChecked == true)
                               && rectLoadCode.ToolTip != null
                               && rectLoadCode.ToolTip.ToString() == string.Empty)
                           {
                               if (RadioOperationVM.CheckXL200AndUnitySelected == 1)
                               {
                                   rectLoadCode.ToolTip = Translate.Translate("XL200PAndUnityErrMsg").ToString();
                               }
                               else if (RadioOperationVM.CheckXL200AndUnitySelected == 2)
                               {
                                   rectLoadCode.ToolTip = Translate.Translate("UnitySelectedMoreThanTwoErrMsg").ToString();
                               }
                           }

                           // While an operation runs, everything is locked: the load-code overlay
                           // shows the in-progress text, and the clear and port buttons are
                           // disabled under their own overlay.
                           if (this.RadioOperationVM.IsRadioOperationInProgress)
                           {
                               rectLoadCode.Visibility = Visibility.Visible;
                               rectLoadCode.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                               btnClear.IsEnabled = false;
                               btnPortSelected.IsEnabled = false;
                               rectNameClear.Visibility = Visibility.Visible;
                               rectNameClear.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                           }
                           else
                           {
                               rectNameClear.ToolTip = string.Empty;
                               // After an operation, the clear and port buttons are turned back on
                               // only when grid records are still selected.
                               if (this.grdConnectionList.SelectedItems.Records.Count > 0)
                               {
                                   btnClear.IsEnabled = true;
                                   btnPortSelected.IsEnabled = true;
                               }

                               rectNameClear.Visibility = Visibility.Collapsed;
                           }


                           // Load code is allowed only when no reason is left. Hiding the overlay
                           // and setting IsLoadCodeVisible are kept in step.
                           if (rectLoadCode.ToolTip != null && rectLoadCode.ToolTip.ToString() == string.Empty)
                           {
                               rectLoadCode.Visibility = Visibility.Collapsed;
                               this.RadioOperationVM.IsLoadCodeVisible = true;
                           }
                           else
                           {
                               rectLoadCode.Visibility = Visibility.Visible;
                               this.RadioOperationVM.IsLoadCodeVisible = false;
                           }

                           // With no load codes to choose from, the select-all load-code checkbox
                           // is unchecked so it does not show a stale state.
                           if (this.RadioOperationVM.LoadCodeList == null || (this.RadioOperationVM.LoadCodeList != null && !this.RadioOperationVM.LoadCodeList.Any()))
                           {
                               chkRadioLoadCode.IsChecked = false;
                           }
                       }
                       else if (radioOperation == RadioOperationType.VA)
                       {
                           // Both VA overlays start with empty tooltips. The discovery overlay and
                           // the audio-programming overlay are judged separately.
                           rectNameGroupAudio.ToolTip = rectNameGroupDiscoverVA.ToolTip = string.Empty;
                           if (this.grdConnectionList.SelectedItems.Records.Count == 0)
                           {
                               rectNameGroupDiscoverVA.ToolTip = rectNameGroupAudio.ToolTip = Translate.Translate("OneRadioSelectionMust").ToString();
                           }
                           else
                           {
                               bool isRadioUnsupported = false;
                               // Only the first selected USB connection is inspected. A radio that
                               // is not an XL type without Radio02, or that is an XL Mobile CH, is
                               // unsupported; CH gets its own messages for both overlays.
                               if (RadioOperationVM.SelectedConnections != null && RadioOperationVM.USB && RadioOperationVM.SelectedConnections.Count > 0)
                               {
                                   if (RPM2_Utilities.CommonFunctionalities.IsXLTypeWithoutRadio02(RadioOperationVM.SelectedConnections[0].RadioType) == false
                                       || RPM2_Utilities.CommonFunctionalities.IsXLMobileCH(RadioOperationVM.SelectedConnections[0].RadioName) == true)
                                   {
                                       if (RPM2_Utilities.CommonFunctionalities.IsXLMobileCH(RadioOperationVM.SelectedConnections[0].RadioName))
                                       {
                                           rectNameGroupDiscoverVA.ToolTip = Translate.Translate("CannotDiscoverVAViaCH").ToString();
                                           rectNameGroupAudio.ToolTip = Translate.Translate("CannotProgramVAViaCH").ToString();
                                       }
                                       else
                                       {
                                           rectNameGroupDiscoverVA.ToolTip = Translate.Translate("OneRadioSupportUSB").ToString();
                                           rectNameGroupAudio.ToolTip = Translate.Translate("OneRadioSupportUSB").ToString();
                                       }

                                       isRadioUnsupported = true;
                                   }
                               }

                               // The no-audio-file reason is added only for a supported radio, so
                               // it cannot replace the unsupported-radio messages.
                               if (!isRadioUnsupported && !RadioOperationVM.IsAnyAudioSelected)
                               {
                                   rectNameGroupAudio.ToolTip = Translate.Translate("AtleastOneAudioFileSelect").ToString();
                               }
                           }


                           if (this.RadioOperationVM.IsRadioOperationInProgress)
                           {
                               // While an operation runs, the discovery overlay is forced on only
                               // over USB. The audio overlay and the clear/port overlay are always
                               // forced on.
                               if (RadioOperationVM.USB)
                               {
                                   rectNameGroupDiscoverVA.Visibility = Visibility.Visible;
                                   rectNameGroupDiscoverVA.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                               }

                               rectNameGroupAudio.Visibility = Visibility.Visible;
                               rectNameGroupAudio.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                               btnClear.IsEnabled = false;
                               btnPortSelected.IsEnabled = false;
                               rectNameClear.Visibility = Visibility.Visible;
                               rectNameClear.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                           }
                           else
                           {
                               rectNameClear.ToolTip = string.Empty;
                               if (this.grdConnectionList.SelectedItems.Records.Count > 0)
                               {
                                   btnClear.IsEnabled = true;
                                   btnPortSelected.IsEnabled = true;
                               }

                               rectNameClear.Visibility = Visibility.Collapsed;
                           }

                           // With no reason left, the view model is updated with the audio
                           // selection and VA is marked available. The overlay then still shows
                           // whenever the view model reports IsProgramButtonEnabled as false. The
                           // fixed tooltip set here is the text shown if the overlay is visible.
                           if (rectNameGroupAudio.ToolTip != null && rectNameGroupAudio.ToolTip.ToString() == string.Empty)
                           {
                               this.RadioOperationVM.AudioFileChecked();
                               rectNameGroupAudio.Visibility = Visibility.Collapsed;
                               this.RadioOperationVM.IsVAVisible = true;
                               if (this.RadioOperationVM.IsProgramButtonEnabled)
                               {
                                   rectNameGroupAudio.Visibility = Visibility.Collapsed;
                               }
                               else
                               {
                                   rectNameGroupAudio.Visibility = Visibility.Visible;
                               }

                               rectNameGroupAudio.ToolTip = "At least one audio file should be selected";
                           }
                           else
                           {
                               rectNameGroupAudio.Visibility = Visibility.Visible;
                               this.RadioOperationVM.IsVAVisible = false;
                           }

                           // The discovery overlay is shown whenever its tooltip holds a reason.
                           rectNameGroupDiscoverVA.Visibility = (rectNameGroupDiscoverVA.ToolTip != null && rectNameGroupDiscoverVA.ToolTip.ToString() == string.Empty) ? Visibility.Collapsed : Visibility.Visible;
                       }
                       else if (radioOperation == RadioOperationType.Write)
                       {
                           rectNameGroupWrite.ToolTip = string.Empty;


                           // SelectedPersToWrite.Count is the number of personalities chosen to
                           // write. ItemCount is the view model's item count, which the
                           // ten-personality rule uses.
                           int selectedPersonalityCount = 0;
                           int selectedPersCount = 0;
                           selectedPersonalityCount = this.RadioOperationVM.SelectedPersToWrite.Count;
                           selectedPersCount = this.RadioOperationVM.ItemCount;
                           bool isspacefound = false;
                           bool isDotfound = false;
                           int prevCounter = 0;

                           prevcurrradio = string.Empty;
                           // Counts selected records whose radio type matches the record before
                           // them. Example: types A, A, B give 1, 2, 2, so the counter (2) differs
                           // from the record count (3) and the write is blocked as a multiple
                           // write. prevcurrradio keeps the last record's type.
                           foreach (DataRecord record in this.grdConnectionList.SelectedItems.Records)
                           {
                               if (prevcurrradio == string.Empty || ((RadioConnection)record.DataItem).RadioType == prevcurrradio)
                               {
                                   prevCounter++;
                               }

                               prevcurrradio = ((RadioConnection)record.DataItem).RadioType;
                           }

                           if (selectedPersonalityCount == 1)
                           {
                               string slpersname = ((IPersonalityModel)this.RadioOperationVM.SelectedPersToWrite[0]).Name;
                               isspacefound = slpersname.Contains(" ");
                               isDotfound = slpersname.Contains(".");
                               if (slpersname.Length > 16)
                               {
                                   slpersname = slpersname.Substring(0, 16);
                               }
                           }

                           // The starting reason depends on the override panel: while it is
                           // visible, the user must accept the override first.
                           rectNameGroupWrite.ToolTip = this.overrideView.Visibility == Visibility.Visible ? Translate.Translate("AcceptOverrideSupport").ToString() : string.Empty;
                           // These checks form one else-if chain, so only the first matching
                           // reason is used: no radio, mixed radio types, no personality, more
                           // than one personality, a space in the name for the Unity XG-100
                           // Mobile/CH 100 type, a dot in the name, the personality limit, the
                           // security key, then override errors.
                           if (this.grdConnectionList.SelectedItems.Records.Count == 0)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("OneRadioSelectionMust").ToString();
                           }
                           else if (this.grdConnectionList.SelectedItems.Records.Count > 1 && prevCounter != this.grdConnectionList.SelectedItems.Records.Count)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("MultipleWriteNotSupport").ToString();
                           }
                           else if (selectedPersonalityCount == 0)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("OnePersonalitySelectionMust").ToString();
                           }
                           else if (selectedPersonalityCount > 1)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("OnePersonalityCanWrite").ToString();
                           }
                           else if (isspacefound && prevcurrradio == "Unity XG-100 Mobile/CH 100")
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("PersonalityHasSpace").ToString();
                           }
                           else if (isDotfound)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("PersonalityHasDot").ToString();
                           }
                           else if (selectedPersCount >= 10 && this.grdConnectionList.SelectedItems.Records.Count == 1)
                           {
                               bool isoverwrite = true;

                               string slpersname = ((IPersonalityModel)this.RadioOperationVM.SelectedPersToWrite[0]).Name;
                               // Names are compared on their first 16 characters without regard to
                               // case. Example: "NorthDistrictPatrolA" becomes "NorthDistrictPat"
                               // and matches a radio entry "northdistrictpat", so the write
                               // overwrites it and is not blocked.
                               if (slpersname.Length > 16)
                               {
                                   slpersname = slpersname.Substring(0, 16);
                               }

                               foreach (ReadRadioPersonalityInfo pers in RadioOperationVM.PersonalityList)
                               {
                                   string respname = pers.PersName;
                                   if (respname.Length > 16)
                                   {
                                       respname = respname.Substring(0, 16);
                                   }

                                   if (slpersname.ToLower() == respname.ToLower())
                                   {
                                       rectNameGroupWrite.ToolTip = string.Empty;
                                       isoverwrite = false;
                                       break;
                                   }
                               }

                               if (isoverwrite)
                               {
                                   rectNameGroupWrite.ToolTip = Translate.Translate("AllowMax10Personalities").ToString();
                               }
                           }
                           else if (!this.RadioOperationVM.IsSecurityKeyValidated)
                           {
                               rectNameGroupWrite.ToolTip = Translate.Translate("SecurityKeyNotValid").ToString();
                           }
                           else if (selectedPersonalityCount == 1 && this._rpmShellViewModel != null)
                           {
                               string selectedPersName = ((IPersonalityModel)this.RadioOperationVM.SelectedPersToWrite[0]).Name;
                               // The override view model tracks one personality at a time.
                               // PersonalityName is filled from the selection only when it is
                               // still null.
                               overVM = ViewModelLocator.LocateForView(wndoverrideView) as OverrideViewModel;
                               if (overVM != null)
                               {
                                   if (overVM.PersonalityName == null)
                                   {
                                       overVM.PersonalityName = selectedPersName;
                                   }
                                   // OvrPersContainsErrsDic records personalities whose override
                                   // data is incomplete. An entry is added when incomplete and
                                   // removed when complete, so every stored value is true.
                                   if (overVM.InComplete && !OvrPersContainsErrsDic.ContainsKey(overVM.PersonalityName))
                                   {
                                       OvrPersContainsErrsDic.Add(overVM.PersonalityName, overVM.InComplete);
                                   }
                                   else if (!overVM.InComplete && OvrPersContainsErrsDic.ContainsKey(overVM.PersonalityName))
                                   {
                                       OvrPersContainsErrsDic.Remove(overVM.PersonalityName);
                                   }
                                   // The write is blocked if the override being edited is
                                   // incomplete for this personality, or if this personality was
                                   // earlier recorded as incomplete.
                                   if (overVM.InComplete && overVM.PersonalityName == selectedPersName)
                                   {
                                       rectNameGroupWrite.ToolTip = Translate.Translate("PersErrorWriteScreen").ToString();
                                   }
                                   else if (OvrPersContainsErrsDic.ContainsKey(selectedPersName) && OvrPersContainsErrsDic.ContainsValue(true))
                                   {
                                       rectNameGroupWrite.ToolTip = Translate.Translate("PersErrorWriteScreen").ToString();
                                   }
                               }
                           }

                           // The personality's radio type is checked against the radio only when
                           // no other reason was found and COM is not selected.
                           if (rectNameGroupWrite.ToolTip.ToString().Length == 0)
                           {
                               if (rdBtnCOM.IsChecked.Value == false)
                               {
                                   SelectedRadioTypeCompare();
                               }
                           }

                           if (this.RadioOperationVM.IsRadioOperationInProgress)
                           {
                               rectNameGroupWrite.Visibility = Visibility.Visible;
                               rectNameGroupWrite.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                               btnClear.IsEnabled = false;
                               btnPortSelected.IsEnabled = false;
                               rectNameClear.Visibility = Visibility.Visible;
                               rectNameClear.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                           }
                           else
                           {
                               rectNameClear.ToolTip = string.Empty;
                               if (this.grdConnectionList.SelectedItems.Records.Count > 0)
                               {
                                   btnClear.IsEnabled = true;
                                   btnPortSelected.IsEnabled = true;
                               }

                               rectNameClear.Visibility = Visibility.Collapsed;
                           }

                           // With no reason left, the write overlay is Hidden, which keeps its
                           // layout space. Import is enabled unless the selected radio is Radio02;
                           // the loop below may change that again.
                           if (rectNameGroupWrite.ToolTip != null && rectNameGroupWrite.ToolTip.ToString() == string.Empty)
                           {
                               if (!this.RadioOperationVM.SelectedRadio.ToLower().Equals("radio02"))
                               { this.BtnImport.IsEnabled = true; }
                               rectNameGroupWrite.Visibility = Visibility.Hidden;
                               this.RadioOperationVM.IsWriteVisible = true;
                           }
                           else
                           {
                               this.BtnImport.IsEnabled = false;
                               rectNameGroupWrite.Visibility = Visibility.Visible;
                               this.RadioOperationVM.IsWriteVisible = false;
                           }

                           // The list of upper-cased selected names is rebuilt from the view model
                           // on each validation, so it always matches SelectedPersToWrite.
                           if (selectedPersonalityName.Any())
                           {
                               selectedPersonalityName.Clear();
                           }

                           foreach (IPersonalityModel personality in RadioOperationVM.SelectedPersToWrite)
                           {
                               selectedPersonalityName.Add(personality.Name.ToUpper());
                           }

                           bool isradio02Selected = false;
                           // Every panel is passed to the view model's override check. For panels
                           // selected for writing, the Import button follows that panel's
                           // AllowOverride, so the last one decides. Once a Radio02 personality is
                           // seen, Import stays disabled.
                           for (int pCount = 0; pCount < listPersonalities2.Items.Count; pCount++)
                           {
                               PersonalityPanelViewModel personalityModel = (PersonalityPanelViewModel)listPersonalities2.Items[pCount];
                               RadioOperationVM.OverrideAllowedPersonalities(personalityModel);

                               if (personalityModel.IsWriteSelected)
                               {
                                   var radioType = personalityModel.PersSynopsis.ActiveRadioTypeBandSplit.RadioName;
                                   if (!string.IsNullOrEmpty(radioType) && radioType.ToLower().Equals("radio02"))
                                   {
                                       isradio02Selected = true;
                                       this.BtnImport.IsEnabled = false;
                                   }

                                   if (!isradio02Selected)
                                   { this.BtnImport.IsEnabled = personalityModel.AllowOverride; }
                               }
                           }
                       }
                       else if (radioOperation == RadioOperationType.UserProfile)
                       {
                           int existingUPCount = RadioOperationVM.RadioUserProfileList.Count;
                           int selectedUPCount = RadioOperationVM.SelectedUserProfiles.Count;
                           rectNameGroupUP.ToolTip = string.Empty;
                           var isdeletablebuttonEnabled = RadioOperationVM.IsUPDeleteButtonEnabled;
                           // The read overlay depends only on the view model's
                           // IsUPDeleteButtonEnabled flag, until the checks below replace its
                           // tooltip.
                           rectNameReadUP.Visibility = isdeletablebuttonEnabled ? Visibility.Collapsed : Visibility.Visible;
                           //Read
                           rectNameReadUP.ToolTip =
                               isdeletablebuttonEnabled ? string.Empty : Translate.Translate("OneUserProfileSelectionMust").ToString();

                           if (listProgramUP != null && listProgramUP.ItemsSource != null)
                           {
                               // Only the number of items matters here. The select-all
                               // user-profile checkbox is enabled when listProgramUP has at least
                               // one item.
                               var checkeditems = listProgramUP.ItemsSource.AsParallel().Cast<object>().Select(lbUP => lbUP);
                               if (checkeditems.Count() > 0)
                               {
                                   //Enable SelectAllUP Checkbox , if any one user profille  present
                                   chkSelectAllUP.IsEnabled = true;
                               }
                               else
                               {
                                   chkSelectAllUP.IsEnabled = false;
                               }
                           }
                           else
                           {
                               chkSelectAllUP.IsEnabled = false;
                           }

                           // No selected radio blocks both read and write. Otherwise a missing or
                           // empty selection of profiles blocks writing only.
                           if (this.grdConnectionList.SelectedItems != null && this.grdConnectionList.SelectedItems.Records.Count == 0)
                           {
                               rectNameGroupUP.ToolTip = rectNameReadUP.ToolTip = Translate.Translate("OneRadioSelectionMust").ToString();
                           }
                           //Check tooltip message for edit or write

                           else if (RadioOperationVM != null && ((RadioOperationVM != null && RadioOperationVM.SelectedUserProfiles == null)
                               || (RadioOperationVM != null && RadioOperationVM.SelectedUserProfiles != null && RadioOperationVM.SelectedUserProfiles.Count == 0)))
                           {
                               rectNameGroupUP.ToolTip = Translate.Translate("OneUserProfileSelectionMust").ToString();
                           }

                           // Exactly one USB radio that is not an XL type without Radio02 cannot
                           // take user profiles. CH radios get their own message. This replaces
                           // the reasons set above.
                           if (RadioOperationVM.SelectedConnections != null && RadioOperationVM.SelectedConnections.Count > 0 && RadioOperationVM.USB
                               && RadioOperationVM.SelectedConnections.Count == 1 && RPM2_Utilities.CommonFunctionalities.IsXLTypeWithoutRadio02(RadioOperationVM.SelectedConnections[0].RadioName) == false)
                           {
                               if (RPM2_Utilities.CommonFunctionalities.IsXLMobileCH(RadioOperationVM.SelectedConnections[0].RadioName))
                               {
                                   rectNameGroupUP.ToolTip = Translate.Translate("NotSupportedForCH").ToString();
                               }
                               else
                               {
                                   rectNameGroupUP.ToolTip = rectNameGroupUP.ToolTip = Translate.Translate("InvalidRadioforUP").ToString();
                               }
                           }

                           // For an XL-type radio that is not virtual, the firmware date and
                           // version must support user profiles; otherwise the firmware message is
                           // shown.
                           if (RadioOperationVM.SelectedConnections != null && RadioOperationVM.SelectedConnections.Count > 0 && CommonFunctionalities.IsXLTypeWithoutRadio02(RadioOperationVM.SelectedConnections[0].RadioType)
                               && !RadioOperationVM.SelectedConnections[0].ConnectionName.Contains("Virtual") && !CommonFunctionalities.IsUserProfileSupported(RadioOperationVM.SelectedConnections[0].FirmwareDate, RadioOperationVM.SelectedConnections[0].FirmwareVersion))
                           {
                               rectNameGroupUP.ToolTip = Translate.Translate("InvalidFirmwareforUP").ToString();
                           }

                           // A profile already on the radio that shares a name, ignoring case,
                           // with a selected profile is counted once. Example: 3 on the radio and
                           // 2 selected, one sharing a name, gives 2 + 3 − 1 = 4. The limit
                           // message shows only if that total is still above
                           // MaxUPCountWithCovertNone.
                           if (existingUPCount + selectedUPCount > CommonFunctionalities.MaxUPCountWithCovertNone)
                           {
                               var radoUPAlreadyExists = selectedUPCount;
                               var radOpSelected = RadioOperationVM.SelectedUserProfiles;
                               if (radOpSelected != null && radOpSelected.Count > 0)
                               {
                                   foreach (var selUP in RadioOperationVM.RadioUserProfileList)
                                   {
                                       var selectedRadUP = selUP.UserProfileName.ToLower();
                                       radoUPAlreadyExists = radoUPAlreadyExists + 1;
                                       if (radOpSelected.Where(upN => upN.Name.ToLower() == selectedRadUP).Count() == 1)
                                       {
                                           radoUPAlreadyExists = radoUPAlreadyExists - 1;
                                           rectNameGroupWrite.ToolTip = string.Empty;
                                       }
                                   }

                                   if (radoUPAlreadyExists > CommonFunctionalities.MaxUPCountWithCovertNone)
                                   {
                                       rectNameGroupUP.ToolTip = Translate.Translate("AllowMax10UPs").ToString();
                                   }
                               }
                           }

                           // Export is allowed as soon as any listed profile is checked. Its
                           // overlay is collapsed in that case and shown otherwise.
                           bool ischkSelectUP = false;
                           foreach (var UPlbitem in listProgramUP.ItemsSource ?? Enumerable.Empty<object>())
                           {
                               if ((UPlbitem as UserProfileViewModel).IsChecked)
                               {
                                   ischkSelectUP = true;
                                   break;
                               }
                           }


                           RadioOperationVM.IsExportUPBtnEnable = ischkSelectUP;
                           if (ischkSelectUP)
                           {
                               rectNameGroupUP2.Visibility = Visibility.Collapsed;
                           }
                           else
                           {
                               rectNameGroupUP2.Visibility = Visibility.Visible;
                           }

                           // A running radio operation or read blocks both user-profile read and
                           // write and replaces their earlier reasons.
                           if (this.RadioOperationVM.IsRadioOperationInProgress || RadioOperationVM.IsReadOperationInProgress)
                           {
                               //Write Tooltip
                               rectNameGroupUP.ToolTip = rectNameReadUP.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                           }


                           if (rectNameGroupUP.ToolTip != null && rectNameGroupUP.ToolTip.ToString() == string.Empty)
                           {
                               rectNameGroupUP.Visibility = Visibility.Collapsed;
                               RadioOperationVM.IsWriteVisibleforUP = true;
                           }
                           else
                           {
                               rectNameGroupUP.Visibility = Visibility.Visible;
                               RadioOperationVM.IsWriteVisibleforUP = false;
                           }
                           //Read Tooltip
                           if (rectNameReadUP.ToolTip != null && rectNameReadUP.ToolTip.ToString() == string.Empty)
                           {
                               rectNameReadUP.Visibility = Visibility.Collapsed;
                               RadioOperationVM.IsReadVisibleforUP = true;
                           }
                           else
                           {
                               rectNameReadUP.Visibility = Visibility.Visible;
                               RadioOperationVM.IsReadVisibleforUP = false;
                           }
                           if (listProgramUP != null && listProgramUP.ItemsSource != null)
                           {
                               UserProfileViewModel upselecteditem = null;
                               int numberOfSelectedItems = 0;
                               int numberOfitems = 0;
                               // The list of checked profile names is rebuilt from the list items
                               // so it matches their IsChecked state.
                               if (selectedUserProfileName.Any())
                               {
                                   selectedUserProfileName.Clear();
                               }

                               foreach (var item in listProgramUP.ItemsSource)
                               {
                                   numberOfitems++;
                                   upselecteditem = item as UserProfileViewModel;
                                   if (upselecteditem != null && upselecteditem.IsChecked)
                                   {
                                       numberOfSelectedItems = numberOfSelectedItems + 1;
                                       selectedUserProfileName.Add(upselecteditem.Name);
                                   }
                               }

                               // Sets the select-all box to three states: true when every item is
                               // checked, null (indeterminate) when some are, false when none are.
                               // Example: 3 items with 1 checked gives null.
                               chkSelectAllUP.IsChecked = numberOfitems > 0 && numberOfSelectedItems == numberOfitems ? true : numberOfSelectedItems > 0 ? null : false;
                               // With no profile checked, the read overlay is collapsed and
                               // writing is marked unavailable, whatever the checks above decided.
                               if (numberOfSelectedItems == 0)
                               {
                                   rectNameReadUP.Visibility = Visibility.Collapsed;
                                   RadioOperationVM.IsWriteVisibleforUP = false;
                               }
                           }
                       }
                       else if (radioOperation == RadioOperationType.Read && this.RadioOperationVM.COM)
                       {
                           if (this.RadioOperationVM.IsRadioOperationInProgress)
                           {
                               btnClear.IsEnabled = false;
                               btnPortSelected.IsEnabled = false;
                               rectNameClear.Visibility = Visibility.Visible;
                               rectNameClear.ToolTip = Translate.Translate("RadOpInprogress").ToString();
                           }
                           else
                           {
                               rectNameClear.ToolTip = string.Empty;
                               if (this.grdConnectionList.SelectedItems.Records.Count > 0)
                               {
                                   btnClear.IsEnabled = true;
                                   btnPortSelected.IsEnabled = true;
                               }

                               rectNameClear.Visibility = Visibility.Collapsed;
                           }
                       }
                   }
               }));
        }

        /// <summary>
        /// Marks as selected the grid record that matches each entry of SelectedConnections by
        /// ConnectionName (the first match for each entry). With no entries, every record is
        /// deselected. Records already selected but not listed are left as they are.
        /// </summary>
        private void FocusGrid()
        {
            if (this.grdConnectionList != null && this.grdConnectionList.Records.Any())
            {
                if (this.RadioOperationVM.SelectedConnections != null && this.RadioOperationVM.SelectedConnections.Any())
                {
                    for (int i = 0; i < this.RadioOperationVM.SelectedConnections.Count; i++)
                    {
                        RadioConnection connection = this.RadioOperationVM.SelectedConnections[i];
                        foreach (DataRecord record in this.grdConnectionList.Records)
                        {
                            if (((RadioConnection)record.DataItem).ConnectionName == connection.ConnectionName)
                            {
                                record.IsSelected = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    this.grdConnectionList.Records.ToList().ForEach(a => a.IsSelected = false);
                }
            }
        }

        /// <summary>
        /// Class handler for mouse-down on any ListBoxItem. It acts only for items of
        /// listPersonalities2 and only once the shell view model is known. It compares the clicked
        /// TextBlock's text with the translated link texts.
        /// </summary>
        private void MouseLeftButtonDownClassHandler(object sender, RoutedEventArgs e)
        {
            if (ItemsControl.ContainerFromElement(this.listPersonalities2, e.OriginalSource as DependencyObject) is ListBoxItem && _rpmShellViewModel != null)
            {
                // Clicking the Specify or Entered link opens override editing for this personality
                // through the shell and binds the override view model to it.
                if ((e.OriginalSource.GetType() == typeof(TextBlock) && ((TextBlock)(e.OriginalSource)).Text == Translate.Translate("Specify").ToString())
                    || (e.OriginalSource.GetType() == typeof(TextBlock) && ((TextBlock)(e.OriginalSource)).Text == Translate.Translate("Entered").ToString()))
                {
                    PersonalityPanelViewModel personalityModel = (PersonalityPanelViewModel)((ListBoxItem)sender).Content;
                    _rpmShellViewModel.ClickSpecify(personalityModel);
                    overVM = ViewModelLocator.LocateForView(wndoverrideView) as OverrideViewModel;
                    if (overVM != null)
                    {
                        _rpmShellViewModel.SetCurrentPersObjForOverrideToView(overVM, personalityModel);
                    }
                }
                else if (e.OriginalSource.GetType() == typeof(TextBlock) && ((TextBlock)(e.OriginalSource)).Text == Translate.Translate("Clear").ToString())
                {
                    PersonalityPanelViewModel personalityModel = (PersonalityPanelViewModel)((ListBoxItem)sender).Content;
                    _rpmShellViewModel.ClickClear(personalityModel);
                    ValidateError();
                }
            }
        }

        /// <summary>
        /// Clicks the freq error.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FreqErrorclick(object sender, RoutedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                this.RadioOperationVM.ClickFreqError();
            }
        }

        private void ReadVersionclick(object sender, RoutedEventArgs e)
        {
            // Goes from the clicked button to its templated CellValuePresenter and then to that
            // record's RadioConnection, whose ReadFirmwareVersions is passed on.
            RadioConnection sendingButtonDataContext = (RadioConnection)((CellValuePresenter)((Button)e.OriginalSource).TemplatedParent).Record.DataItem;
            if (sendingButtonDataContext != null && RadioOperationVM != null)
            {
                this.RadioOperationVM.ClickVersionRead(sendingButtonDataContext.ReadFirmwareVersions);
            }
        }

        /// <summary>
        /// Maps the clicked toggle button's name to an operation. Some operations change the
        /// connection type. The layout, buttons and validation are then re-applied.
        /// </summary>
        private void btnReadOperation_Click(object sender, RoutedEventArgs e)
        {
            string toggelBtnNAme = ((ToggleButton)sender).Name;
            RadioOperationType operation = RadioOperationType.Read;

            ObservableCollection<RadioConnection> radioConnections = new ObservableCollection<RadioConnection>();

            // Preserve connections of currently selected radio type
            RadioOperationVM.PreserveSelectedConnections(RadioOperationVM.SelectedRadioType);

            // Personality maps to Write and load code to LoadCode. Any button name not listed
            // keeps the Read default.
            if (toggelBtnNAme == "btnPersonalityOperation" || toggelBtnNAme == "btnLoadCodeOperation")
            {
                operation = toggelBtnNAme == "btnPersonalityOperation" ? RadioOperationType.Write : RadioOperationType.LoadCode;
                _radioOperationViewModel.IsOverrideOpen = false;
            }
            else if (toggelBtnNAme == "btnVAOperation")
            {
                RadioOperationVM.RadioOperation = operation = RadioOperationType.VA;
                // VA works on one radio. If several are selected, the selection is cleared and the
                // first record is selected; more than one selection means Records has entries.
                if (grdConnectionList.SelectedItems.Records.Count > 1)
                {
                    grdConnectionList.SelectedItems.Records.Clear();
                    grdConnectionList.Records[0].IsSelected = true;
                }

                // VA does not run over Wi-Fi, so the connection type is switched to USB.
                if (RadioOperationVM.WIFI == true)
                {
                    RadioOperationVM.USB = true;
                }
                _radioOperationViewModel.IsOverrideOpen = false;
            }
            else if (toggelBtnNAme == "btnUPOperation")
            {
                operation = RadioOperationType.UserProfile;
                // User profiles are not handled over COM, so the connection type is switched to
                // USB.
                if (RadioOperationVM.COM == true)
                {
                    RadioOperationVM.USB = true;
                }
                _radioOperationViewModel.IsOverrideOpen = false;
            }
            else if (toggelBtnNAme == "btnRadioLogExtract")
            {
                // Event-log extraction always uses USB.
                RadioOperationVM.RadioOperation = operation = RadioOperationType.ExtractEvtLog;
                RadioOperationVM.USB = true;
                _radioOperationViewModel.IsOverrideOpen = false;
            }

            RadioOperationVM.RadioOperation = operation;
            foreach (DataRecord record in this.grdConnectionList.SelectedItems.Records)
            {
                radioConnections.Add((RadioConnection)record.DataItem);
            }

            // Marks the operation as changed before re-applying the layout, so
            // txtReadPersonality_TextChanged can tell a fresh switch.
            this.isOperationChanged = true;
            this.ToggleOperation(operation);
            this.ToggleButtons(operation);
            this.ToggleSelection();
            this.ValidateError();
        }

        /// <summary>
        ///     Method to allow only one radio button in the group to be pressed
        /// </summary>
        [CLSCompliant(false)]
        public void ToggleButtons(RadioOperationType operation)
        {
            // All toggle buttons are cleared first, so exactly one (or none, for an unlisted
            // operation) ends up checked. Read shares the personality button with Write.
            btnVAOperation.IsChecked = btnLoadCodeOperation.IsChecked = btnPersonalityOperation.IsChecked = btnUPOperation.IsChecked = btnRadioLogExtract.IsChecked = false;
            if (operation == RadioOperationType.Write || operation == RadioOperationType.Read)
            {
                btnPersonalityOperation.IsChecked = true;
                btnPersonalityOperation.Focus();
            }
            else if (operation == RadioOperationType.LoadCode)
            {
                btnLoadCodeOperation.IsChecked = true;
                btnLoadCodeOperation.Focus();
            }
            else if (operation == RadioOperationType.VA)
            {
                btnVAOperation.IsChecked = true;
                btnVAOperation.Focus();
            }
            else if (operation == RadioOperationType.UserProfile)
            {
                btnUPOperation.IsChecked = true;
                btnUPOperation.Focus();
            }
            else if (operation == RadioOperationType.ExtractEvtLog)
            {
                btnRadioLogExtract.IsChecked = true;
                btnRadioLogExtract.Focus();
            }

            // A focus change can disturb the grid's selection, so it is put back from the view
            // model.
            FocusGrid();
        }

        [CLSCompliant(false)]
        public void ToggleOperation(RadioOperationType operation)
        {
            // Exactly one data panel is visible for Write, LoadCode, VA, UserProfile or
            // ExtractEvtLog. Read leaves all five collapsed.
            this.PersonalityData.Visibility = operation == RadioOperationType.Write ? Visibility.Visible : Visibility.Collapsed;
            this.LoadCodeData.Visibility = operation == RadioOperationType.LoadCode ? Visibility.Visible : Visibility.Collapsed;
            this.VaData.Visibility = operation == RadioOperationType.VA ? Visibility.Visible : Visibility.Collapsed;
            this.UPData.Visibility = operation == RadioOperationType.UserProfile ? Visibility.Visible : Visibility.Collapsed;
            this.ExtractLog.Visibility = operation == RadioOperationType.ExtractEvtLog ? Visibility.Visible : Visibility.Collapsed;
        }

        #region Personality

        /// <summary>
        /// Checking a personality first offers to save unsaved edits. The personality is then added
        /// to the selection lists and to SelectedPersToWrite, and the Write checks run again.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsPersonalityEdited)
            {
                var personality = RPMMessageBox.Show(Translate.Translate("SavePersConfMsg").ToString(), MessageBoxButton.YesNo);
                if (personality == MessageBoxResult.Yes)
                {
                    if (_rpmShellViewModel != null)
                    {
                        ////shell view model class
                        PersonalityPanelViewModel selectedPersonality = (PersonalityPanelViewModel)((CheckBox)sender).DataContext;
                        // Saving is offered only if the shell allows it for this personality's
                        // security keys. Otherwise the user is told it cannot be saved, and the
                        // name is shown without its trailing " *" marker.
                        bool hasPermissionToSave = _rpmShellViewModel.AllowPersonalitySave(((PersonalitySynopsisViewModel)selectedPersonality.PersSynopsis).SecurityKeys);
                        string fileNameWithoutSaveAs = selectedPersonality.PersonalityName;
                        if (fileNameWithoutSaveAs.Contains(" *"))
                        {
                            fileNameWithoutSaveAs = selectedPersonality.PersonalityName.Remove(selectedPersonality.DisplayName.LastIndexOf(" *"));
                        }
                        if (!hasPermissionToSave && selectedPersonality.IsPersonalityEdited)
                        {
                            RPMMessageBox.Show(Translate.Translate("UnableToSaveSecuredPersMsg").ToString() + "\r\n" + fileNameWithoutSaveAs, "", MessageBoxButton.OK);
                        }
                        else
                        {
                            // The current save path is kept in SaveTempPath before SavePath is set
                            // to "Saveas", and the shell then saves with a Yes answer.
                            selectedPersonality.SaveTempPath = selectedPersonality.SavePath;
                            selectedPersonality.SavePath = "Saveas";
                            _rpmShellViewModel.SavePersonalityRadioOperation(selectedPersonality, MessageBoxResult.Yes, string.Empty);
                        }
                    }
                }
            }

            if (sender != null && (PersonalityPanelViewModel)((CheckBox)sender).DataContext != null)
            {
                selectedPersonalityName.Add(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityName.ToUpper());

                if (!selectedPersonalityList.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface))
                {
                    selectedPersonalityList.Add(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface);
                }

                if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel))
                {
                    ((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsWriteSelected = true;
                }

                // Adds the personality to SelectedPersToWrite only once, and tells the view model
                // the selection changed.
                if (RadioOperationVM != null && sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel) && !RadioOperationVM.SelectedPersToWrite.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface))
                {
                    RadioOperationVM.SelectedPersToWrite.Add(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface);
                    RadioOperationVM.SelectedPersonalityChanged(null, null);
                }

                RadioOperationVM.NotifyofProperties(false);

                // The data context is passed to ValidateError, but the Write checks read the
                // selection from the view model.
                this.ValidateError(((CheckBox)sender).DataContext);
            }
            else
            {
                ((CheckBox)sender).IsChecked = false;
            }
        }

        /// <summary>
        /// Occurs when a checkbox is unchecked.
        /// </summary>
        /// <param name="sender">The Checkbox instance containing the event data.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // The reverse of CheckBox_Checked: the personality is removed from the name list, the
            // object list and SelectedPersToWrite, IsWriteSelected is cleared, the view model is
            // told, and the tooltips are recomputed.
            if ((PersonalityPanelViewModel)((CheckBox)sender).DataContext != null)
            {

                if (selectedPersonalityName.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface.Name.ToUpper()))
                {
                    selectedPersonalityName.Remove(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface.Name.ToUpper());
                }

                if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel))
                {
                    ((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsWriteSelected = false;
                }

                if (selectedPersonalityList.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface))
                {
                    selectedPersonalityList.Remove(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface);
                }

                if (RadioOperationVM != null && sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel) && RadioOperationVM.SelectedPersToWrite.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface))
                {
                    RadioOperationVM.SelectedPersToWrite.Remove(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityModelInterface);
                    RadioOperationVM.SelectedPersonalityChanged(null, null);
                }
                this.ValidateError();
            }
        }

        /// <summary>
        /// Called from the Write checks once no other reason was found. If exactly one personality
        /// is checked and its radio name differs from the last selected record's radio type, the
        /// mismatch reason is shown.
        /// </summary>
        private void SelectedRadioTypeCompare()
        {
            // Over COM with no previous radio type recorded, there is nothing to compare.
            if (rdBtnCOM.IsChecked.Value && prevcurrradio == string.Empty)
            {
                return;
            }

            bool selRadiCmp = false;
            if(selectedPersonalityList.Count == 1 && ((IPersonalityModel)selectedPersonalityList[0]).PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioName == prevcurrradio)
            {
                selRadiCmp = true;
            }

            if (!selRadiCmp && selectedPersonalityList.Count == 1 && this.grdConnectionList.SelectedItems.Records.Count != 0)
            {
                rectNameGroupWrite.ToolTip = Translate.Translate("PersonalityNotMatchWithRadio").ToString();
            }
        }

        /// <summary>
        /// For Radio02 the shared export flag is set before the view model writes. The write
        /// overlay is hidden afterwards only if the view model asks for it.
        /// </summary>
        private void WriteToRadio(object sender, RoutedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                if (RadioOperationVM.SelectedRadio.ToLower().Equals("radio02"))
                {
                    RPM2_Utilities.CommonFunctionalities.IsRadio02ExportInitiated = true;
                }
                this.RadioOperationVM.WriteToRadio();
                if (RadioOperationVM.ChkWriteBtnVisibilility)
                {
                    rectNameGroupWrite.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Writing to a file always sets the shared Radio02 export flag before calling the view
        /// model.
        /// </summary>
        private void WriteToFile(object sender, RoutedEventArgs e)
        {
            RPM2_Utilities.CommonFunctionalities.IsRadio02ExportInitiated = true;
            this.RadioOperationVM.WriteToFile();
        }

        private void ImportFile(object sender, RoutedEventArgs e)
        {
            this.RadioOperationVM.ImportXMZFiles();
        }

        #endregion

        #region UserProfile

        /// <summary>
        /// After the view model writes the user profiles, the write overlay is collapsed and the
        /// write flag reset when either view-model flag asks for it.
        /// </summary>
        private void WriteUPToRadio(object sender, RoutedEventArgs e)
        {
            this.RadioOperationVM.WriteUPToRadio();
            if (RadioOperationVM.ChkWriteBtnVisibilility || RadioOperationVM.IsWriteUPBtnEnable)
            {
                rectNameGroupUP.Visibility = Visibility.Collapsed;
                RadioOperationVM.IsWriteUPBtnEnable = false;
            }
        }

        /// <summary>
        /// Like WriteToFile, sets the shared Radio02 export flag before exporting the user
        /// profiles.
        /// </summary>
        private void ExportUPToFile(object sender, RoutedEventArgs e)
        {
            RPM2_Utilities.CommonFunctionalities.IsRadio02ExportInitiated = true;
            this.RadioOperationVM.ExportUP();
        }
        #endregion

        #region Csv

        /// <summary>
        /// Builds a CSV template with twelve headers and one example row, writes it as Sample.csv
        /// in the temp folder, and opens it. It first tries the COM application registered under
        /// the given class id, and falls back to notepad.exe.
        /// </summary>
        private void BtnCsv_Click(object sender, RoutedEventArgs e)
        {
            CsvWriter writer = new CsvWriter();
            CsvFile file = new CsvFile();
            file.Headers.Add("ESN");
            file.Headers.Add("BeOnHomeUnitID");
            file.Headers.Add("ConvMDCID(Hex)");
            file.Headers.Add("EdacsLID");
            file.Headers.Add("EdacsIpLID");
            file.Headers.Add("P25ConvMDCID(Hex)");
            file.Headers.Add("P25ConvUnitID");
            file.Headers.Add("P25TrunkUnitID");
            file.Headers.Add("MiscIndvRSI");
            file.Headers.Add("MiscRadioIpAddr");
            file.Headers.Add("GStarOption(Value: STD or EXT)");
            file.Headers.Add("GStarID");

            // The example row has one value for each of the twelve headers, in the same order.
            var csvRecord = new CsvRecord();
            csvRecord.Fields.Add("A4***");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("1");
            csvRecord.Fields.Add("255.255.255.255");
            csvRecord.Fields.Add("STD");
            csvRecord.Fields.Add("0");
            file.Records.Add(csvRecord);

            var tempPath = System.IO.Path.GetTempPath();

            // Write errors are ignored. The open step below still runs, so it may open an older
            // Sample.csv or fail.
            try
            {
                writer.WriteCsv(file, tempPath + @"\\Sample.csv", Encoding.Default);
            }
            catch (System.IO.IOException exception)
            {
            }

            try
            {
                // Late binding through dynamic: the object is created from its class id, made
                // visible, and asked to open the file. The file name is followed by fourteen
                // Type.Missing values for the optional arguments.
                Type officeType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                dynamic excelApp = Activator.CreateInstance(officeType);

                excelApp.Visible = true;

                excelApp.Workbooks.Open(tempPath + @"\\Sample.csv", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception exc)
            {
                // If the COM route fails for any reason, notepad.exe is tried. If that also fails,
                // a translated message tells the user the CSV could not be opened.
                try
                {
                    Process.Start("notepad.exe", tempPath + @"\\Sample.csv");
                }
                catch
                {
                    RPMMessageBox.Show(Translate.Translate("UnableToOpenCSV").ToString(), Translate.Translate("RPM").ToString(), MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Called when [import CSV click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            ////shell view model class
            if (this.RadioOperationVM != null && this._rpmShellViewModel != null)
            {
                // CSV import runs through the shell view model. Nothing happens until both view
                // models are known.
                this._rpmShellViewModel.ImportCSV();
            }
        }

        #endregion

        #region Others

        /// <summary>
        /// Passes the clearing of all audio management file checks to the view model.
        /// </summary>
        private void chkManageAudioFileAllUnChecked(object sender, RoutedEventArgs e)
        {
            if (this.RadioOperationVM != null)
            {
                this.RadioOperationVM.ManageAudioFileAllUnChecked();
            }
        }

        /// <summary>
        /// Passes the clearing of all audio file checks to the view model.
        /// </summary>
        private void chkAudioFileAllUnChecked(object sender, RoutedEventArgs e)
        {
            if (this.RadioOperationVM != null)
            {
                this.RadioOperationVM.AudioFileAllUnChecked();
            }
        }

        /// <summary>
        /// Stops a read if it would take the number of opened personalities above ten. One is
        /// counted for a virtual radio; otherwise each personality checked on the radio counts.
        /// Example: 8 opened + 3 checked = 11, which is refused.
        /// </summary>
        private void ReadPersonalities(object sender, RoutedEventArgs e)
        {
            if (RadioOperationVM != null)
            {
                int RadReadCount = 0;
                int OpenedPersonalitiesCount = 0;

                if (RPMShellView.model != null)
                {
                    OpenedPersonalitiesCount = RPMShellView.model.OpenedPersCount;
                }

                // At ten or more already open, nothing can be read, whatever is checked.
                if (OpenedPersonalitiesCount >= 10)
                {
                    RPMMessageBox.Show(Translate.Translate("ReadOpenedPersMaxLimitMsg").ToString());
                    return;
                }

                if (RadioOperationVM.SelectedConnections.Count > 0 && !RadioOperationVM.SelectedConnections[0].ConnectionName.Contains("Virtual Radio"))
                {
                    foreach (ReadRadioPersonalityInfo persinfo in RadioOperationVM._persList)
                    {
                        if (persinfo.CheckedPersName == true)
                            RadReadCount++;
                    }
                }
                else
                {
                    RadReadCount = 1;
                }

                if ((OpenedPersonalitiesCount + RadReadCount) > 10)
                {
                    RPMMessageBox.Show(Translate.Translate("ReadOpenedPersMaxLimitMsg").ToString());
                    return;
                }

                this.RadioOperationVM.ClickReadSelected();
            }
        }

        #endregion

        /// <summary>
        /// Starting or finishing an operation changes the in-progress overlays, so validation runs
        /// again.
        /// </summary>
        private void radioOperationViewModel_RadioOperationChanged(object operation, bool isStarted)
        {
            ValidateError();
        }

        /// <summary>
        /// Radios the operation view_ radio screen updated.
        /// </summary>
        /// <param name="radioViewEnum">The radio view enum.</param>
        private void RadioOperationView_RadioScreenUpdated(RPM2_Utilities.RadioViewEnum radioViewEnum)
        {
            // ToggleRadioView switches between single and extended selection as the view model
            // says and refreshes the columns. SetFocus only restores the selection. Other values
            // are ignored.
            switch (radioViewEnum)
            {
                case RadioViewEnum.ToggleRadioView:
                    if (this.RadioOperationVM.IsRadioSingleSelect)
                    {
                        grdConnectionList.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Single;
                    }
                    else
                    {
                        grdConnectionList.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Extended;
                    }

                    this.ToggleGridColumns();
                    break;
                case RadioViewEnum.SetFocus:
                    this.FocusGrid();
                    break;
            }
        }

        /// <summary>
        /// Toggles the grid columns according to the Connection Type (USB,WiFi, COM).
        /// </summary>
        private void ToggleGridColumns()
        {
            // Field layouts exist only once the grid has created them, so the columns are changed
            // only after at least one layout with fields exists.
            if (RadioOperationVM != null && this.grdConnectionList.FieldLayouts.Count > 0 && this.grdConnectionList.FieldLayouts[0].Fields.Count > 0)
            {
                // USB shows the friendly name, MRU ESN and CH100 software version. Wi-Fi or USB
                // adds the IP address and hides those two. COM shows ESN and read-version instead.
                // Other connection types leave the columns as they are.
                switch (this.RadioOperationVM.SelectedRadioType)
                {
                    case RadioConnType.USB:
                        this.grdConnectionList.FieldLayouts[0].Fields["FriendlyName"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["IpAddress"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["ESN"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["ReadVersoin"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["MRUESN"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["CH100SWVersion"].Visibility = Visibility.Visible;
                        break;
                    case RadioConnType.WiFiORUSB:
                        this.grdConnectionList.FieldLayouts[0].Fields["FriendlyName"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["IpAddress"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["ESN"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["ReadVersoin"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["MRUESN"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["CH100SWVersion"].Visibility = Visibility.Collapsed;
                        break;
                    case RadioConnType.COM:
                        this.grdConnectionList.FieldLayouts[0].Fields["FriendlyName"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["IpAddress"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["ESN"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["ReadVersoin"].Visibility = Visibility.Visible;
                        this.grdConnectionList.FieldLayouts[0].Fields["MRUESN"].Visibility = Visibility.Collapsed;
                        this.grdConnectionList.FieldLayouts[0].Fields["CH100SWVersion"].Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// Initiates Connections.
        /// </summary>
        private void InitiateConnections()
        {
            // Configures radios only once for the view model's lifetime. The flag set here also
            // stops Loaded from applying the default connection type again.
            if (RadioOperationVM.IsRadioScreenFirstTimeLoaded == false)
            {
                this.RadioOperationVM.InitiateRadioConfigure();
                RadioOperationVM.IsRadioScreenFirstTimeLoaded = true;
            }
        }

        /// <summary>
        /// Called when the checkbox is clicked i.e. gets checked.
        /// If the user profile is edited , it prompts to save the user profile file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CheckBox_UPChecked(object sender, RoutedEventArgs e)
        {
            // Adds a checked user profile to SelectedUserProfiles and the name list once. It first
            // offers to save unsaved edits, unless chkUPClicked is checking all profiles and has
            // already asked.
            if (RadioOperationVM != null)
            {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox != null)
                {
                    UserProfileViewModel userProfile = checkBox.DataContext as UserProfileViewModel;
                    if (userProfile != null)
                    {
                        if (userProfile.IsUserProfileEdited && !_isAllUserProfileChecked)
                        {

                            if (RPMMessageBox.Show(string.Format(Translate.Translate("SaveUserProfilesRadioTab").ToString(), userProfile.Name), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                /////shell view model class
                                if (_rpmShellViewModel == null)
                                {
                                    _rpmShellViewModel = (RPMShellViewModel)ViewModelLocator.LocateForView(_rpmShellViewObj);
                                }

                                // FilePath is cleared before saving, and the shell's save receives
                                // that empty path.
                                userProfile.FilePath = string.Empty;
                                _rpmShellViewModel.SaveUserProfile(userProfile, MessageBoxResult.Yes, userProfile.FilePath);
                            }
                        }

                        if (!this.RadioOperationVM.SelectedUserProfiles.Contains(userProfile))
                        {
                            this.RadioOperationVM.SelectedUserProfiles.Add(userProfile);
                            selectedUserProfileName.Add(userProfile.Name);
                        }

                        ValidateError();
                    }
                }
            }
        }

        /// <summary>
        /// Called when any of the User Profile check box has been unchecked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CheckBox_UPUnChecked(object sender, RoutedEventArgs e)
        {
            // Removes the profile from SelectedUserProfiles and from the name list, then
            // revalidates. A profile not in the selection only causes a revalidation.
            if (RadioOperationVM != null)
            {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox != null)
                {
                    UserProfileViewModel userProfile = checkBox.DataContext as UserProfileViewModel;
                    if (userProfile != null)
                    {
                        if (this.RadioOperationVM.SelectedUserProfiles.Contains(userProfile))
                        {
                            this.RadioOperationVM.SelectedUserProfiles.Remove(userProfile);
                            selectedUserProfileName.Remove(userProfile.Name);
                        }

                        ValidateError();
                    }
                }
            }
        }

        /// <summary>
        ///     Called when the files to be programmed Checkbox is checked.
        ///     Updates status of other checkboxes accordingly and updates the filter collection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void chkUPClicked(object sender, RoutedEventArgs e)
        {
            // Checks or unchecks every listed profile to match the select-all box and keeps
            // SelectedUserProfiles in step. When checking, all unsaved profiles are offered for
            // saving first, in one prompt.
            CheckBox checkbox = e.Source as CheckBox;
            UserProfileViewModel selectedValue = null;

            if (checkbox != null)
            {
                // The flag stays set while item states change, so a per-item Checked handler does
                // not ask again for each profile. It is reset before validation.
                _isAllUserProfileChecked = true;
                bool isChecked = Convert.ToBoolean(checkbox.IsChecked);
                if (isChecked)
                {
                    SaveWithUserConfirmation(listProgramUP);
                }

                foreach (var item in listProgramUP.ItemsSource)
                {
                    selectedValue = item as UserProfileViewModel;
                    selectedValue.IsChecked = isChecked;
                    if (isChecked && !this.RadioOperationVM.SelectedUserProfiles.Contains(selectedValue))
                    {
                        this.RadioOperationVM.SelectedUserProfiles.Add(selectedValue);
                    }
                    else if (!isChecked && this.RadioOperationVM.SelectedUserProfiles.Contains(selectedValue))
                    {
                        this.RadioOperationVM.SelectedUserProfiles.Remove(selectedValue);
                    }
                }

                _isAllUserProfileChecked = false;
                ValidateError();
            }
        }

        /// <summary>
        /// Joins the names of edited profiles, one per line, into a single prompt. On Yes, each
        /// edited profile is saved through the shell with an empty file path. With no edited
        /// profiles there is no prompt. AsParallel does not keep the list order, so names may
        /// appear in any order.
        /// </summary>
        private void SaveWithUserConfirmation(ListBox userProfilesCheckbox)
        {
            UserProfileViewModel selectedValue = null;
            var unsavedProfileNames = string.Join(Environment.NewLine, userProfilesCheckbox.ItemsSource.AsParallel().Cast<object>()
                .Where(lbUP => ((UserProfileViewModel)lbUP).IsUserProfileEdited).Select(lbUP => ((UserProfileViewModel)lbUP).Name).ToArray());

            if (!string.IsNullOrEmpty(unsavedProfileNames))
            {
                if (RPMMessageBox.Show(Translate.Translate("SaveAllUserProfileInRadioTab").ToString() + Environment.NewLine + unsavedProfileNames, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    /////shell view model class
                    if (_rpmShellViewModel == null)
                    {
                        _rpmShellViewModel = (RPMShellViewModel)ViewModelLocator.LocateForView(_rpmShellViewObj);
                    }

                    foreach (var item in userProfilesCheckbox.ItemsSource)
                    {
                        selectedValue = item as UserProfileViewModel;
                        if (selectedValue.IsUserProfileEdited)
                        {
                            selectedValue.FilePath = string.Empty;
                            _rpmShellViewModel.SaveUserProfile(selectedValue, MessageBoxResult.Yes, selectedValue.FilePath);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Called when [model update user profile list].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void model_UpdateRadioUserProfileList(object sender, EventArgs e)
        {
            // The radio's user-profile list changed, so the counts and profile checks used in
            // validation are recomputed.
            this.ValidateError();
        }

        /// <summary>
        /// Occurs when the grid is initialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InitializeRecordEventArgs"/> instance containing the event data.</param>
        private void grdConnectionList_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            // Moves each new or re-initialised record to its correct place under the grid's
            // current sort.
            e.Record.RefreshSortPosition();
        }

        /// <summary>
        /// Event Handler for RadioConnections Change
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void RadioOperationView_ConnectionsChanged(object sender, EventArgs e)
        {
            // Waits until the dispatcher is idle, so the grid has built its new records before the
            // selection is put back.
            Dispatcher.CurrentDispatcher
                .BeginInvoke(new System.Action(() =>
                {
                    UpdateSelectedConnection();
                }), DispatcherPriority.ApplicationIdle, null);
        }

        /// <summary>
        /// Restores the selection saved for the active connection type. USB and Wi-Fi are checked
        /// first; otherwise the COM selection is used. The comparison is between collection
        /// references. The view model then updates radios in use, and the grid selection follows.
        /// </summary>
        private void UpdateSelectedConnection()
        {
            if (RadioOperationVM != null)
            {
                if (RadioOperationVM.USB)
                {
                    if (RadioOperationVM.PreviouslySelectedUSBConnections != RadioOperationVM.SelectedConnections)
                    {
                        RadioOperationVM.SelectedConnections = RadioOperationVM.PreviouslySelectedUSBConnections;
                    }
                }
                else if (RadioOperationVM.WIFI)
                {
                    if (RadioOperationVM.PreviouslySelectedWIFIConnections != RadioOperationVM.SelectedConnections)
                    {
                        RadioOperationVM.SelectedConnections = RadioOperationVM.PreviouslySelectedWIFIConnections;
                    }
                }
                else if (RadioOperationVM.PreviouslySelectedCOMConnections != RadioOperationVM.SelectedConnections)
                {
                    RadioOperationVM.SelectedConnections = RadioOperationVM.PreviouslySelectedCOMConnections;
                }

                this.RadioOperationVM.FixRadiosInUse();
                FocusGrid();
            }
        }

        #region "RadioOperation View Context Menu"

        /// <summary>
        /// Export functionality of Radio02
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Export applies only over USB. Both toggle states re-read the USB connections, rebind
            // them with no filter and reset to Write; only IsRadio02ExportClicked differs.
            if (RadioOperationVM != null)
            {
                if (rdBtnUSB.IsChecked == true)
                {
                    // An indeterminate toggle state (null) counts as checked.
                    if ((sender as ToggleButton).IsChecked ?? true)
                    {
                        RadioOperationVM.IsRadio02ExportClicked = true;
                        RadioOperationVM.ReadConnections(RadioConnType.USB);
                        RadioOperationVM.BindConnections(string.Empty);
                        RadioOperationVM.Init(RadioOperationType.Write);
                    }
                    else
                    {
                        RadioOperationVM.IsRadio02ExportClicked = false;
                        RadioOperationVM.ReadConnections(RadioConnType.USB);
                        RadioOperationVM.BindConnections(string.Empty);
                        RadioOperationVM.Init(RadioOperationType.Write);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
