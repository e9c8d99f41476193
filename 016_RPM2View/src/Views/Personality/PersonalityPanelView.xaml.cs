/*
 * Drives a WPF panel's navigation tree of section toggles and list views, its header's print,
 * export and import buttons, and the grids shown in its active content. On Loaded it resolves its
 * view model through Caliburn.Micro, subscribes to the model's level events and re-assigns stored
 * selections under validation flags. Level-2 events open a section and select its item, and most
 * level events end in SetsPrintEnableCase. A level-3 event sets isLevel4Changed, which suppresses
 * the next level-2 sync. Grid selection handlers are rewired when the active content changes and
 * gate export, and a shell event ends pending grid edits and moves focus off focused text boxes.
 */
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_View.Helper;
using RPM2_View.Views.Main;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace RPM2_View.Views.Personality
{
    /// <summary>
    /// Interaction logic for PersonalityPannelView.xaml
    /// </summary>
    public partial class PersonalityPanelView : UserControl
    {
        /// <summary>
        /// View model resolved in the Loaded handler, so it stays null until the control has
        /// loaded. The import, level and grid handlers below all read it, so they depend on Loaded
        /// having run first.
        /// </summary>
        private PersonalityPanelViewModel model;
        /// <summary>
        /// Content of ActiveItem seen on the previous layout pass. Comparing against it lets
        /// ActiveItem_LayoutUpdated rewire grid handlers only when the content object actually
        /// changes, not on every layout pass.
        /// </summary>
        object currentcontent;
        /// <summary>
        /// Set during each grid scan in DeGetGrid and GetGrid, so after a scan it holds the last
        /// RPMDataGrid found in the active content, or keeps its old value if none was found.
        /// </summary>
        RPMDataGrid currentGrid;
        /// <summary>
        /// Only the ConvNonConv branch of PersonalityPanelView_Level1Changed uses it. The flag is
        /// true while that branch runs, so a nested ConvNonConv event raised by the branch's own
        /// selection reset or scroll skips the body. It is set back to false before the handler
        /// returns.
        /// </summary>
        bool boolflag = false;//boolflag added to hundle button click and listview double click
        /// <summary>
        /// Set by PersonalityPanelView_Level3Changed and cleared by
        /// PersonalityPanelView_Level2Changed. While it is set, a level-2 event skips the tree sync
        /// unless the value is SiteListOptions, ConventionalSites, UserAliasSite or AgencyAlias.
        /// </summary>
        bool isLevel4Changed = false;// to handle level 3 and 4 selection.
        /// <summary>
        /// All wiring waits for Loaded, so the view model lookup and the parent walk in
        /// SetUpdatePersonalityEvent run once the control sits in its visual tree.
        /// </summary>
        public PersonalityPanelView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(PersonalityPanelView_Loaded);

        }
        /// <summary>
        /// Runs the one-time setup: view model lookup, event subscriptions and list filters. Then
        /// every stored selection in the personality's option view models is re-assigned, so their
        /// setters run again against current data before the panel is shown.
        /// </summary>
        private void PersonalityPanelView_Loaded(object sender, RoutedEventArgs e)
        {
            // A direct cast, so a view model of another type throws InvalidCastException here,
            // while a null result passes the cast and leaves model null.
            model = (PersonalityPanelViewModel)ViewModelLocator.LocateForView(this);
            // The view model passes a ViewModelEnum as the sender of each level event, and all
            // three handlers cast the sender back to that enum.
            model.Level1Changed += new EventHandler<EventArgs>(PersonalityPanelView_Level1Changed);
            model.Level2Changed += new EventHandler<EventArgs>(PersonalityPanelView_Level2Changed);
            model.Level3Changed += new EventHandler<EventArgs>(PersonalityPanelView_Level3Changed);
            // Lets the import toolbar flag be cleared whenever the header's Import button becomes
            // visible on a systems or base-sets page.
            head.btnImport.IsVisibleChanged += new DependencyPropertyChangedEventHandler(btnImport_IsVisibleChanged);
            // LayoutUpdated fires after any layout pass, not only after changes inside ActiveItem,
            // which is why the handler compares content before rescanning.
            ActiveItem.LayoutUpdated += new EventHandler(ActiveItem_LayoutUpdated);
            comboSelectedRadios.SelectionChanged += new SelectionChangedEventHandler(comboSelectedRadios_SelectionChanged);
            // Each filter keeps only items whose Visibility is Visible, so hidden entries also
            // drop out of the collection view that keyboard navigation and SelectedIndex use.
            // Items are cast to ListBoxItem, so these lists must hold item containers directly;
            // any other item type throws InvalidCastException when the filter runs.
            lvOptions.Items.Filter = new Predicate<object>(obj =>
                                        ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );
            lvSets.Items.Filter = new Predicate<object>(obj =>
                                      ((ListBoxItem)obj).Visibility == Visibility.Visible
                                       );
            lvLists.Items.Filter = new Predicate<object>(obj =>
                                       ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );
            // Subscribes to the shell's update event only when an RPMShellView is found among the
            // visual ancestors.
            SetUpdatePersonalityEvent();
            if (model != null)
            {
                model.VerifyPersonalityGlobalSets();
                model.VerifyPersonalityGlobalLists();
                model.VerifyVAFiles();
                // Whatever value the three verify calls leave here, the flag ends up true after
                // this block.
                if (!model.IsGlobalModifiedPopUpNeeded)
                {
                    model.IsGlobalModifiedPopUpNeeded = true;
                }
            }
            if (model.PersonalityViewModelObj != null)
            {
                if (model.PersonalityViewModelObj.baseSetViewModel != null)
                {
                    model.PersonalityViewModelObj.baseSetViewModel.VerifyPersonalityGlobalSets();
                }
                // Keyboard focus starts on the radio type combo each time the panel loads.
                comboSelectedRadios.Focus();
                if (model.PersonalityViewModelObj.convEmerHomeChanOptionOpts != null && model.PersonalityViewModelObj.convEmerHomeChanOptionOpts.SelectedChannel != null)
                {
                    // The same pattern repeats below: raise the object's validation flag, assign a
                    // property its own value so its setter runs again against current data, then
                    // lower the flag. The flag is true only for the length of that
                    // self-assignment. Null selections are skipped, so a setter never reruns with
                    // null.
                    model.PersonalityViewModelObj.convEmerHomeChanOptionOpts._validationflag = true;
                    model.PersonalityViewModelObj.convEmerHomeChanOptionOpts.SelectedChannel = model.PersonalityViewModelObj.convEmerHomeChanOptionOpts.SelectedChannel;
                    model.PersonalityViewModelObj.convEmerHomeChanOptionOpts._validationflag = false;
                }

                if (model.PersonalityViewModelObj.powerUpOpts != null && model.PersonalityViewModelObj.powerUpOpts.SelectedChannelGroup != null)
                {
                    // SelectedChannelGroup and SelectedZoneChannelGroup are refreshed separately,
                    // each under its own raise and lower of the flag, so either one can be
                    // refreshed when the other is null.
                    model.PersonalityViewModelObj.powerUpOpts._validationflag = true;
                    model.PersonalityViewModelObj.powerUpOpts.SelectedChannelGroup = model.PersonalityViewModelObj.powerUpOpts.SelectedChannelGroup;
                    model.PersonalityViewModelObj.powerUpOpts._validationflag = false;
                }
                if (model.PersonalityViewModelObj.powerUpOpts != null && model.PersonalityViewModelObj.powerUpOpts.SelectedZoneChannelGroup != null)
                {
                    model.PersonalityViewModelObj.powerUpOpts._validationflag = true;
                    model.PersonalityViewModelObj.powerUpOpts.SelectedZoneChannelGroup = model.PersonalityViewModelObj.powerUpOpts.SelectedZoneChannelGroup;
                    model.PersonalityViewModelObj.powerUpOpts._validationflag = false;
                }

                if (model.PersonalityViewModelObj.pProgRadioKnobOpts != null && model.PersonalityViewModelObj.pProgRadioKnobOpts.SystemGroupList != null)//Radio Knob
                {
                    // For each radio knob system group, SelectedSystem is re-assigned before
                    // SelectedChannel inside one flag window. This runs even when either value is
                    // null, unlike the other blocks here.
                    foreach (var item in model.PersonalityViewModelObj.pProgRadioKnobOpts.SystemGroupList)
                    {
                        item.Validationflag = true;
                        item.SelectedSystem = item.SelectedSystem;
                        item.SelectedChannel = item.SelectedChannel;
                        item.Validationflag = false;
                    }
                }

                if (model.PersonalityViewModelObj.CustomScanViewModelObj != null && model.PersonalityViewModelObj.CustomScanViewModelObj.CustomScanList != null)
                {
                    // The list-wide custom scan flag stays raised across the whole loop. Each scan
                    // channel and each of the two priority channels also raises its own flag
                    // around its re-assignment, and only non-null selections are touched.
                    model.PersonalityViewModelObj.CustomScanViewModelObj._isValidateFlagCustomScan = true;
                    foreach (CustomScan item in model.PersonalityViewModelObj.CustomScanViewModelObj.CustomScanList)
                    {
                        foreach (CustomScanChannel chnl in item.CScanCollections)
                        {
                            if (chnl.SelectedChannel != null)
                            {
                                chnl._validationflag = true;
                                chnl.SelectedChannel = chnl.SelectedChannel;
                                chnl._validationflag = false;
                            }
                        }

                        if (item.PrioritySelectedChannel1 != null)
                        {
                            item._validationflag = true;
                            item.PrioritySelectedChannel1 = item.PrioritySelectedChannel1;
                            item._validationflag = false;
                        }
                        if (item.PrioritySelectedChannel2 != null)
                        {
                            item._validationflag = true;
                            item.PrioritySelectedChannel2 = item.PrioritySelectedChannel2;
                            item._validationflag = false;
                        }
                    }
                    model.PersonalityViewModelObj.CustomScanViewModelObj._isValidateFlagCustomScan = false;
                }
                if (model.PersonalityViewModelObj.ZonesViewModelObj != null && model.PersonalityViewModelObj.ZonesViewModelObj.ZonesList != null)
                {
                    // Every knob of every zone with a selected channel gets the same
                    // self-assignment. Zones without knobs or selections pass through unchanged.
                    foreach (Zone zone in model.PersonalityViewModelObj.ZonesViewModelObj.ZonesList)
                    {
                        foreach (ZonesKnob knb in zone.KnobCollections)
                        {
                            if (knb.SelectedChannel != null)
                            {
                                knb._validationflag = true;
                                knb.SelectedChannel = knb.SelectedChannel;
                                knb._validationflag = false;
                            }
                        }
                    }
                }
                if (model.PersonalityViewModelObj.systemGroupKeysOpts != null && model.PersonalityViewModelObj.systemGroupKeysOpts.SystemGroupList != null)//Radio Knob 
                {
                    // System group key items are refreshed like the zone knobs: only those with a
                    // selected channel, each inside its own flag window.
                    foreach (var item in model.PersonalityViewModelObj.systemGroupKeysOpts.SystemGroupList)
                    {
                        if (item.SelectedChannel != null)
                        {
                            item._validationflag = true;
                            item.SelectedChannel = item.SelectedChannel;
                            item._validationflag = false;
                        }
                    }
                }

                // Cleared last, after every refresh above has run, and only when the personality
                // view model exists.
                model.PersonalityViewModelObj.IsPersonalityPanelOpening = false;
            }



        }
        /// <summary>
        /// Clears SetImportToolBar when the Import button turns visible while the active item is
        /// exactly a SystemsViewModel or a BaseSetsViewModel. GetType() equality means derived view
        /// models do not match. When the button hides, nothing changes.
        /// </summary>
        void btnImport_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (model.ActiveItem.GetType() == typeof(SystemsViewModel) && ((Button)sender).Visibility == System.Windows.Visibility.Visible)
            {
                model.SetImportToolBar = false;
            }
            if (model.ActiveItem.GetType() == typeof(BaseSetsViewModel))
            {
                if (((Button)sender).Visibility == System.Windows.Visibility.Visible)
                {
                    model.SetImportToolBar = false;
                }
            }
        }
        /// <summary>
        /// Example: if content A is replaced by B, the first pass with B rewires B's grids and
        /// stores B, and later passes with B do nothing. A's grids keep whatever subscription they
        /// had.
        /// </summary>
        void ActiveItem_LayoutUpdated(object sender, EventArgs e)
        {
            if (ActiveItem.Content != currentcontent)
            {
                // Removing before adding stops a grid that is already subscribed from gaining a
                // second subscription. Removing a handler that was never added does nothing, so
                // new grids end up with exactly one.
                DeGetGrid();
                GetGrid();
            }
            // Stored on every pass, including passes that changed nothing.
            currentcontent = ActiveItem.Content;
        }
        /// <summary>
        /// The combo's selection is rechecked against the view model after the current input has
        /// finished. Every list filter is then replaced, because assigning Filter makes each view
        /// re-filter, so items whose Visibility changed with the new radio type appear or
        /// disappear.
        /// </summary>
        void comboSelectedRadios_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = e.Source as ComboBox;
            if (comboBox != null)
            {
                // Queued at ApplicationIdle on the current thread's dispatcher, so SetComboThread
                // runs only after pending binding and layout work has finished. The combo box is
                // captured for that later call.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    SetComboThread(comboBox);
                }), DispatcherPriority.ApplicationIdle);
            }
            lvOptions.Items.Filter = new Predicate<object>(obj =>
                                       ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );
            lvSets.Items.Filter = new Predicate<object>(obj =>
                                       ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );
            lvSystems.Items.Filter = new Predicate<object>(obj =>
                                        ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );
            lvLists.Items.Filter = new Predicate<object>(obj =>
                                       ((ListBoxItem)obj).Visibility == Visibility.Visible
                                        );

        }
        /// <summary>
        /// Forces the combo back to the synopsis view model's SelectedRadioType when the two
        /// disagree. Change notification is switched off on the view model during the write, so the
        /// correction does not come back as a new change.
        /// </summary>
        void SetComboThread(ComboBox comboBox)
        {
            object dataContext = comboBox.DataContext;
            if (dataContext != null && dataContext is PersonalityPanelViewModel)
            {
                PersonalitySynopsisViewModel context = (dataContext as PersonalityPanelViewModel).PersSynopsis as PersonalitySynopsisViewModel;
                if (comboBox.SelectedItem != null)
                {
                    // Both sides are typed object, so != compares references. Two equal but
                    // distinct objects count as different and trigger the write, which then sets
                    // the same value again.
                    if (comboBox.SelectedValue != context.SelectedRadioType)
                    {
                        context.FireRaisePropertyChange = false;
                        // With a null SelectedRadioType the combo keeps its own selection, and
                        // only the notification flag is toggled off and back on.
                        if (context.SelectedRadioType != null)
                        {
                            comboBox.SelectedValue = context.SelectedRadioType;
                        }
                        context.FireRaisePropertyChange = true;
                    }
                }
            }
        }
        /// <summary>
        /// Does the same unsubscribe-then-subscribe pass as a content change whenever a
        /// bring-into-view request arrives.
        /// </summary>
        void ActiveItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            DeGetGrid();
            GetGrid();
        }
        /// <summary>
        /// Walks every RPMDataGrid among ActiveItem's visual descendants and detaches the selection
        /// handler from each inner grid.
        /// </summary>
        void DeGetGrid()
        {
            try
            {
                foreach (RPMDataGrid rpm in CommonFunctionalities.FindVisualChildren<RPMDataGrid>(this.ActiveItem))
                {
                    currentGrid = rpm;
                    rpm.RPMGenericGrid.SelectedItemsChanged -= new System.EventHandler<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs>(RPMGenericGrid_SelectedItemsChanged);
                }
            }
            catch
            {

                throw;
            }
        }
        /// <summary>
        /// Attaches the selection handler to every RPMDataGrid currently under ActiveItem. It is
        /// meant to follow DeGetGrid so each grid holds one subscription.
        /// </summary>
        void GetGrid()
        {
            try
            {
                foreach (RPMDataGrid rpm in CommonFunctionalities.FindVisualChildren<RPMDataGrid>(this.ActiveItem))
                {
                    currentGrid = rpm;
                    rpm.RPMGenericGrid.SelectedItemsChanged += new System.EventHandler<Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs>(RPMGenericGrid_SelectedItemsChanged);
                }

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Export is enabled at the start of every selection change. On a systems page with a
        /// non-empty header l5 value, a record selection that includes any system with an ESK
        /// disables export again. The other branches only ever enable it.
        /// </summary>
        void RPMGenericGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            head.btnExport.IsEnabled = true;
            // The two page names are compared exactly, including case, against the header's l5
            // content.
            if (head.l5.Content.ToString() == "P25 Wide Area Network" || head.l5.Content.ToString() == "Trunked Frequency")
            {
                if (((XamDataGrid)sender).SelectedItems.Count() > 0)
                {
                    if (head.gridToggle.Visibility == System.Windows.Visibility.Visible && head.LimittedDetiledToggle.Visibility == System.Windows.Visibility.Collapsed)
                    {
                        if (head.TG3.IsChecked == false)
                        {
                            head.btnExport.IsEnabled = true;
                        }

                    }
                    else if (head.gridToggle.Visibility == System.Windows.Visibility.Collapsed && head.LimittedDetiledToggle.Visibility == System.Windows.Visibility.Collapsed)
                    {
                        head.btnExport.IsEnabled = true;
                    }
                    else if (head.gridToggle.Visibility == System.Windows.Visibility.Collapsed && head.LimittedDetiledToggle.Visibility == System.Windows.Visibility.Visible)
                    {
                        head.btnExport.IsEnabled = true;
                    }

                }
            }
            // The ESK check runs only when the header's l3 content is exactly "Systems" and its l5
            // content is not empty.
            if (head.l3.Content.ToString() == "Systems"
              && !string.IsNullOrEmpty(head.l5.Content.ToString()))
            {
                // True when the changed selection type is DataRecord or one of its base types, so
                // selection changes of other item kinds skip the ESK check.
                if (e.Type.IsAssignableFrom(typeof(DataRecord)))
                {
                    //here will check for systems grid
                    var items = ((XamDataGrid)sender).SelectedItems.ToList();
                    if (items.Count > 0)
                    {
                        // Counts selected records whose item is a BaseSystem with a non-blank
                        // SelectedEsk other than "NONE" in any letter case. Example: three
                        // selected systems with ESK values "none", "" and "K1" give a count of 1,
                        // so export is disabled.
                        var esk = items.Cast<DataRecord>().Count(item1 => item1.DataItem is BaseSystem &&
                                                                        !string.IsNullOrWhiteSpace(((BaseSystem)item1.DataItem).SelectedEsk) &&
                                                                        ((BaseSystem)item1.DataItem).SelectedEsk.ToUpper() != "NONE");

                        if (esk > 0)
                        {
                            head.btnExport.IsEnabled = false;
                        }
                        else
                        {
                            head.btnExport.IsEnabled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints the first visible RPMDataGrid whose direct parent is a visible Grid or
        /// StackPanel, titled from the header's four l-label contents. Grids under other parent
        /// types are skipped, and nothing prints if none qualifies.
        /// </summary>
        private void HeaderPrintClick(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (RPMDataGrid rpm in CommonFunctionalities.FindVisualChildren<RPMDataGrid>(this.ActiveItem))
                {
                    if (rpm.Visibility == Visibility.Visible)
                    {
                        // GetType() equality means parents derived from Grid or StackPanel do not
                        // qualify.
                        if ((rpm.Parent.GetType() == typeof(Grid) && ((Grid)rpm.Parent).Visibility == Visibility.Visible) || (rpm.Parent.GetType() == typeof(StackPanel) && ((StackPanel)rpm.Parent).Visibility == Visibility.Visible))
                        {
                            string title = "";
                            string[] levels = new string[4];
                            levels[0] = head.l1.Content.ToString();
                            levels[1] = head.l3.Content.ToString();
                            levels[2] = head.l5.Content.ToString();
                            levels[3] = head.l7.Content.ToString();
                            // A " > " separator follows a level only when the next level is not
                            // empty. Example: "Radio1", "Sets", "" and "Freq" give "Radio1 > Sets
                            // > Freq". The separator after "Sets" is skipped because the third
                            // entry is empty, and the empty third entry then adds one before
                            // "Freq".
                            for (int i = 0; i < 4; i++)
                            {
                                title += levels[i];
                                if (i != 3 && levels[i + 1] != "")
                                {
                                    title += " > ";
                                }
                            }
                            // break stops the loop after the first matching grid, so only one grid
                            // is printed per click.
                            Utilities.Print(rpm.xamDataGrid1, title);
                            break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the tree to its top level: every section toggle is unchecked, every section list
        /// is collapsed and every selection is cleared. The clear also refreshes the error images,
        /// so each collapsed list shows its error image.
        /// </summary>
        private void Level1click(object sender, RoutedEventArgs e)
        {
            Systems.IsChecked = false;
            Set.IsChecked = false;
            Option.IsChecked = false;
            Zone.IsChecked = false;
            tbLists.IsChecked = false;
            lvSets.Visibility = Visibility.Collapsed;
            lvSystems.Visibility = Visibility.Collapsed;
            lvSets.Visibility = Visibility.Collapsed;
            lvOptions.Visibility = Visibility.Collapsed;
            lvLists.Visibility = Visibility.Collapsed;
            ClearListViewSelection();
        }

        /// <summary>
        /// The button's Tag names the section to open, and unknown or missing tags do nothing. Each
        /// case clears that list's selection before checking its toggle, because the *_Checked
        /// handlers here make a list visible only when its selection is empty.
        /// </summary>
        private void Level2click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null && btn.Tag != null)
            {
                string tag = btn.Tag.ToString();
                switch (tag)
                {
                    case "Systems":
                        lvSystems.SelectedIndex = -1;
                        Systems.IsChecked = true;
                        break;
                    case "Sets":
                        lvSets.SelectedIndex = -1;
                        Set.IsChecked = true;
                        break;
                    case "Options":
                        lvOptions.SelectedIndex = -1;
                        Option.IsChecked = true;
                        break;
                    case "Lists":
                        lvLists.SelectedIndex = -1;
                        tbLists.IsChecked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the header's print button from the page kind stored in l3.Tag and from whether the
        /// l5 and l7 contents are empty, which the code's own comments treat as levels 3 and 4. The
        /// Tag is unboxed directly, so it must already hold a ViewModelEnum; the level handlers set
        /// it before every call. Page kinds not handled here leave the button as it was.
        /// </summary>
        void SetsPrintEnableCase()
        {

            // Base sets: print is enabled when both l5 and l7 are empty. At level 3 it is enabled
            // unless TG6 is checked, and at level 4 it ends disabled.
            if ((ViewModelEnum)head.l3.Tag == ViewModelEnum.BaseSet)
            {
                if (head.l5.Content == null || (head.l5.Content != null && head.l5.Content.ToString() == ""))
                {
                    if ((head.l7.Content == null || (head.l7.Content != null && head.l7.Content.ToString() == "")))
                    {
                        head.btnPrint.IsEnabled = true;
                    }
                }
                // Example: l5 holds "Trunked Frequency", l7 is empty and TG6 is checked, so print
                // is disabled. If l5 is null and l7 is not empty, neither branch matches and the
                // earlier value stands.
                if (head.l5.Content != null && head.l5.Content.ToString() != "" && head.l7.Content != null && head.l7.Content.ToString() == "")//for level3
                {
                    if (head.TG6.IsChecked == true)
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                    else
                    {
                        head.btnPrint.IsEnabled = true;
                    }
                }
                else if (head.l5.Content != null && head.l5.Content.ToString() != "" && head.l7.Content != null && head.l7.Content.ToString() != "")//for level4
                {
                    // At level 4 the button ends disabled whatever TG3 holds.
                    if (head.TG3.IsChecked == true)
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                    else
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                }
            }
            // Conventional pages follow the same level split, but TG8 controls the top and level-3
            // cases. Level 4 again ends disabled.
            if ((ViewModelEnum)head.l3.Tag == ViewModelEnum.ConvNonConv)
            {
                if (head.l5.Content == null || (head.l5.Content != null && head.l5.Content.ToString() == ""))
                {
                    if ((head.l7.Content == null || (head.l7.Content != null && head.l7.Content.ToString() == "")))
                    {
                        if (head.TG8.IsChecked == true)
                        {
                            head.btnPrint.IsEnabled = false;
                        }
                        else
                        {
                            head.btnPrint.IsEnabled = true;
                        }
                    }
                }
                if (head.l5.Content != null && head.l5.Content.ToString() != "" && head.l7.Content != null && head.l7.Content.ToString() == "")//for level3
                {
                    if (head.TG8.IsChecked == true)
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                    else
                    {
                        head.btnPrint.IsEnabled = true;
                    }
                }
                else if (head.l5.Content != null && head.l5.Content.ToString() != "" && head.l7.Content != null && head.l7.Content.ToString() != "")//for level4
                {
                    if (head.TG3.IsChecked == true)
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                    else
                    {
                        head.btnPrint.IsEnabled = false;
                    }
                }
                // Runs after the level checks, so an l5 value of exactly "BeON" enables print even
                // at level 4 or with TG8 checked.
                if (head.l5.Content != null && head.l5.Content.ToString() != "" && head.l5.Content.ToString() == "BeON")
                {
                    head.btnPrint.IsEnabled = true;
                }
            }
            // EDACS trunked and zone pages always enable print, whatever the levels or toggles
            // hold.
            if ((ViewModelEnum)head.l3.Tag == ViewModelEnum.EDACSTrunkedRadioSystems)
            {
                head.btnPrint.IsEnabled = true;
            }
            if ((ViewModelEnum)head.l3.Tag == ViewModelEnum.Zone)
            {
                head.btnPrint.IsEnabled = true;
            }
        }
        /// <summary>
        /// Records the page kind in the header's l3.Tag and recomputes print state. The ConvNonConv
        /// branch also clears the systems list selection, and the Zone branch also checks the zone
        /// toggle and hides the import label. Enum values without a branch change nothing.
        /// </summary>
        private void PersonalityPanelView_Level1Changed(object sender, EventArgs e)
        {
            if ((ViewModelEnum)sender == ViewModelEnum.BaseSet)
            {
                head.l3.Tag = ViewModelEnum.BaseSet;
                SetsPrintEnableCase();
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.ConvNonConv)
            {
                if (!boolflag)
                {
                    lvSystems.SelectedIndex = -1;
                    boolflag = true;
                    // Only when the tree is scrolled past offset 3 is it moved to offset 50; when
                    // it is at or near the top it stays there.
                    if (scrollViewer.VerticalOffset > 3)
                    {
                        scrollViewer.ScrollToVerticalOffset(50);
                    }
                    head.l3.Tag = ViewModelEnum.ConvNonConv;
                    SetsPrintEnableCase();
                }
                boolflag = false;
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.EDACSTrunkedRadioSystems)
            {
                head.l3.Tag = ViewModelEnum.EDACSTrunkedRadioSystems;
                SetsPrintEnableCase();
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.Zone)
            {
                // Checking the zone toggle happens before the Tag is stored, so anything the check
                // triggers still sees the previous Tag.
                Zone.IsChecked = true;
                if (scrollViewer.VerticalOffset > 3)
                {
                    scrollViewer.ScrollToVerticalOffset(50);
                }
                head.l3.Tag = ViewModelEnum.Zone;
                // The import label is hidden for zone pages but keeps its layout space, since
                // Hidden is used rather than Collapsed.
                if (head.lblImport.Visibility != Visibility.Hidden)
                {
                    head.lblImport.Visibility = Visibility.Hidden;
                }
                SetsPrintEnableCase();
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.P25WideAreaNetwork)
            {
                head.l3.Tag = ViewModelEnum.P25WideAreaNetwork;
                SetsPrintEnableCase();
            }
        }
        /// <summary>
        /// Maps a level-2 page to its tree location: it runs the owning section's *_Checked handler
        /// directly, makes that section's list visible and selects the page's item. Order matters:
        /// each *_Checked handler clears all four list selections, so selecting the item afterwards
        /// is what keeps it selected. The handlers are called without setting IsChecked, so the
        /// section toggles themselves are not changed.
        /// </summary>
        private void PersonalityPanelView_Level2Changed(object sender, EventArgs e)
        {
            // Three pages force print on themselves and clear this, so SetsPrintEnableCase cannot
            // override them at the end.
            bool PrintControl = true;
            if (sender is ViewModelEnum)
            {
                ViewModelEnum vmEnum = (ViewModelEnum)sender;
                // Example: after a level-3 event sets the flag, a ConvFreqSets event skips the
                // sync and clears the flag, while a SiteListOptions event clears the flag first
                // and then runs the sync.
                if (isLevel4Changed)
                {
                    if (vmEnum == ViewModelEnum.SiteListOptions || vmEnum == ViewModelEnum.ConventionalSites || vmEnum == ViewModelEnum.UserAliasSite || vmEnum == ViewModelEnum.AgencyAlias)
                    {
                        isLevel4Changed = false;
                    }
                }
                // The checks are separate if statements rather than an else chain, so an enum
                // value matching more than one block runs each of them in turn.
                if (!isLevel4Changed)
                {
                    if (vmEnum == ViewModelEnum.ConvFreqSets)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l1.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACSIndividualAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l3.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACS_IPGroupAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l4.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.P25GroupAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l7.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.TrunkedFreqSets)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l9.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DefaultChanIDEN)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l2.IsSelected = true;
                        // Print is enabled directly here and the final recompute is skipped. The
                        // same happens for TrunkFreq and P25ConventionalFrequency below.
                        head.btnPrint.IsEnabled = true;
                        PrintControl = false;
                    }
                    // ConventionalSites and IPSiteConnect both open the lists section on the same
                    // P25WANList item.
                    if (vmEnum == ViewModelEnum.ConventionalSites)
                    {
                        Lists_Checked(sender, null);
                        lvLists.Visibility = Visibility.Visible;
                        P25WANList.IsSelected = true;
                    }
                    if(vmEnum == ViewModelEnum.IPSiteConnect)
                    {
                        Lists_Checked(sender, null);
                        lvLists.Visibility = Visibility.Visible;
                        P25WANList.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDataConfigs)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lstEDataConfigs.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.Type99Decode)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        Type99Decode.IsSelected = true;
                    }
                    // Either alias page selects the same UserAliasList entry.
                    if (vmEnum == ViewModelEnum.UserAliasSite || vmEnum == ViewModelEnum.AgencyAlias)
                    {
                        Lists_Checked(sender, null);
                        lvLists.Visibility = Visibility.Visible;
                        UserAliasList.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.AccessoryDeviceOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAccessoryDeviceOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.P25OTAROpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        P25OTAROptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.P25VROpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        P25VROptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PowerUpOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        PowerUpOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DigitalVoice)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        DigitalVoice.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.BluetoothOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        BluetoothSettings.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ClockingOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ClockSettings.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ManDownOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        MandownOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.MacroKeysOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        MACROKeysOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.NetWorkCfgOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        NetworkConfiguration.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DataOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        DataOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ProgrammableOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProgrammableOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PRKnobOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        PortableRadioKnobOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PSwitchesOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProgrammableSwitchesOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ScanOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ScanOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.Proscan)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProScan.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.WLANConfigOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        WLANConfigOption.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PMenusOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProgrammableMenusOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.RouterOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        RouterConfigOption.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.CustomPMenuOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        CustomProgrammableMenuOption.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.CustomScanOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        CustomScanOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.TimerOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        TimerOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SignallingOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        SignalingOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SirenLightsOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        SirenAndLightsOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SiteListOptions)
                    {
                        Lists_Checked(sender, null);
                        lvLists.Visibility = Visibility.Visible;
                        SiteListOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.GPSOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lblGPSSettings.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ProgrammableStatusIconOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lblProgrammableStatusIcons.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DisplaySettingsOptnsOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        DisplaySettingsOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.GeneralOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptGOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.StatusMessage)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        StatusMessageOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.StealthModeOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        StealthModeOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ConvEmerHomeChanOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ConvEmerHomeChanOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.XL200PortableOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        XL200PortableOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SupervisoryOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        SupervisoryOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.NetworkOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        NetworkOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.KeyNames)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        KeyNamesListOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SystemScanOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        SystemScanOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.VoiceAnnunciationProfileSetting)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        VoiceAnnunciation.IsSelected = true;
                    }
                    // Agency and AgencySystem share one systems entry, as do the two Unity values
                    // below.
                    if (vmEnum == ViewModelEnum.Agency || vmEnum == ViewModelEnum.AgencySystem)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l16.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.UnityRadioSystems || vmEnum == ViewModelEnum.UnityIPSiteConnect)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l17.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ConvRadioSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l12.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACSRadioSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l11.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACSIPRadioSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l14.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.MCPTTRadioSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l13.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.P25ConvSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l15.IsSelected = true;
                    }
                    // P25 conventional and P25 trunked systems select the same entry.
                    if (vmEnum == ViewModelEnum.P25TrunkedSystems)
                    {
                        Systems_Checked(sender, null);
                        lvSystems.Visibility = Visibility.Visible;
                        l15.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.IndividualAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l6.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.TrunkFreq)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l5.IsSelected = true;
                        head.btnPrint.IsEnabled = true;
                        PrintControl = false;
                    }
                    if (vmEnum == ViewModelEnum.P25ConventionalFrequency)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l8.IsSelected = true;
                        head.btnPrint.IsEnabled = true;
                        PrintControl = false;
                    }
                    if (vmEnum == ViewModelEnum.ToneEncode)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ToneEncode.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.RadioTextLinkMessage)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        RadioTextLinkMessages.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EclipseProgrammableButtonOptions)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lblEclipseProgBtnOptions.IsSelected = true;
                    }
                    // Zone has no list item: its checked handler runs and the zone toggle itself
                    // is made visible instead.
                    if (vmEnum == ViewModelEnum.Zone)
                    {
                        Zone_Checked(sender, null);
                        Zone.Visibility = Visibility.Visible;
                    }
                    if (vmEnum == ViewModelEnum.EDACSIndividualAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l3.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACS_IPGroupAlias)
                    {
                        Set_Checked(sender, null);
                        lvSets.Visibility = Visibility.Visible;
                        l4.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACSAgencyDataOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAgencyDataOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EDACSAgencyIPDOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAgencyDataIPOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SystemGroupKeysOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptSystemGroupKeysOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.AlertTones)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAltOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.AnalogVehicularOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAnalogVehicularOpts.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DTMFOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lblDTMFOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PRRadioKeypadOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        PortableRadioKeyPads.IsSelected = true;

                    }
                    if (vmEnum == ViewModelEnum.ExternalIOOptnsOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lstExtIOOpt.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ExternalSpeakerOptnsOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lstExtSpeakerOpt.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.DesktopOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        DesktopOptions.IsSelected = true;
                    }
                    //Mobile Programmable Buttons
                    if (vmEnum == ViewModelEnum.MobileProgButtonOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        MobileProgBtnOptions.IsSelected = true;
                    }

                    if (vmEnum == ViewModelEnum.AudioSettingsOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        lOptAudioSettings.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.Diagnostic)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        Diagnostic.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.SecurityPolicy)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        SecurityPolicy.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.KeypadOpts)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        KeypadOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PIndividualCallOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProgrammableIndividualCallOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.PPhoneCallOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ProgrammablePhoneCallOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.UnityXG100MobileOptns)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        UnityXG100MobileOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.ControlUnitKeypad)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        ControlUnitKeypadOptions.IsSelected = true;
                    }
                    if (vmEnum == ViewModelEnum.EmergencyCheckInTimer)
                    {
                        Option_Checked(sender, null);
                        lvOptions.Visibility = Visibility.Visible;
                        EmergencyCheckInTimer.IsSelected = true;
                    }
                }
                // Cleared on every ViewModelEnum event, whether or not the sync ran, so one
                // level-3 event suppresses at most one level-2 sync.
                isLevel4Changed = false;
                // Recomputes print state from the header unless one of the three fixed-print pages
                // already set it.
                if (PrintControl)
                {
                    SetsPrintEnableCase();
                }
            }
        }
        /// <summary>
        /// Marks that the next level-2 event should not resync the tree unless it is one of the
        /// four list or site pages, then recomputes print state.
        /// </summary>
        private void PersonalityPanelView_Level3Changed(object sender, EventArgs e)
        {
            isLevel4Changed = true;
            SetsPrintEnableCase();
        }
        /// <summary>
        /// Looks up the view model again through the locator and calls pers1LevelClick on it. The
        /// UnChecked handlers use it when a section closes with nothing selected in its list.
        /// </summary>
        private void ShowPersonality()
        {
            PersonalityPanelViewModel context = (PersonalityPanelViewModel)ViewModelLocator.LocateForView(this);
            context.pers1LevelClick();
        }
        #region NewTreeMenu

        /// <summary>
        /// Shared selection handler for the four section lists; the switch relies on each list's
        /// Name matching one of the cases. A non-empty selection unchecks every section toggle,
        /// scrolls the selected item into view and collapses that section's error image. An empty
        /// selection changes nothing.
        /// </summary>
        private void System_Selected(object sender, RoutedEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null && listView.SelectedItems.Count > 0)
            {
                Systems.IsChecked = false;
                Zone.IsChecked = false;
                Set.IsChecked = false;
                Option.IsChecked = false;
                tbLists.IsChecked = false;
                switch (listView.Name)
                {
                    case "lvSystems":
                        ErrImageforSystem.Visibility = Visibility.Collapsed;
                        lvSystems.ScrollIntoView(lvSystems.SelectedItem);
                        break;

                    case "lvSets":
                        lvSets.ScrollIntoView(lvSets.SelectedItem);
                        ErrImageforSets.Visibility = Visibility.Collapsed;
                        break;

                    case "lvOptions":
                        lvOptions.ScrollIntoView(lvOptions.SelectedItem);
                        ErrImageforOption.Visibility = Visibility.Collapsed;
                        break;

                    case "lvLists":
                        lvLists.ScrollIntoView(lvLists.SelectedItem);
                        ErrImageforLists.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }
        /// <summary>
        /// Clears the selection of all four lists and then recomputes the error images from their
        /// current visibility.
        /// </summary>
        void ClearListViewSelection()
        {
            lvSystems.SelectedIndex = -1;
            lvSets.SelectedIndex = -1;
            lvOptions.SelectedIndex = -1;
            lvLists.SelectedIndex = -1;
            ErrSymbolHandle();
        }
        /// <summary>
        /// Opens the sets section. The active icon is shown only when the toggle is really checked,
        /// so a direct call from PersonalityPanelView_Level2Changed leaves the icon as it is. Other
        /// checked toggles are unchecked, but their lists are made visible rather than hidden.
        /// </summary>
        private void Set_Checked(object sender, RoutedEventArgs e)
        {
            if (Set.IsChecked == true)
            {

                TreeSetRect.Fill = this.FindResource("TreeSetsActiveIcon") as System.Windows.Media.Brush;
            }

            // The sets list is shown only when nothing in it is selected. A list that already has
            // a selection keeps its current visibility.
            if (lvSets.SelectedItems.Count == 0)
            {
                lvSets.Visibility = Visibility.Visible;
            }

            Zone.IsChecked = false;
            if (Systems.IsChecked == true)
            {
                // Visibility is set after the uncheck, so it wins over any collapse the uncheck's
                // own handler makes.
                Systems.IsChecked = false;
                lvSystems.Visibility = Visibility.Visible;
            }
            if (Option.IsChecked == true)
            {
                Option.IsChecked = false;
                lvOptions.Visibility = Visibility.Visible;
            }
            if (tbLists.IsChecked == true)
            {
                tbLists.IsChecked = false;
                lvLists.Visibility = Visibility.Visible;
            }
            // Clearing comes after the visibility changes, so the error images reflect the lists'
            // final state.
            ClearListViewSelection();
            Set.BringIntoView();
        }
        /// <summary>
        /// Resets the sets icon. If no set is selected, the panel goes back to the personality view
        /// and the sets list collapses. The error images are refreshed in every case.
        /// </summary>
        private void Set_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeSetRect.Fill = this.FindResource("TreeSetsIcon") as System.Windows.Media.Brush;
            if (lvSets.SelectedItems.Count == 0)
            {
                ShowPersonality();
                lvSets.Visibility = Visibility.Collapsed;

            }
            ErrSymbolHandle();
        }
        /// <summary>
        /// Mirrors Set_Checked for the options section. The list is also brought into view when it
        /// is shown. The icon resource is read with as DrawingBrush, so a resource of another brush
        /// type would leave Fill null.
        /// </summary>
        private void Option_Checked(object sender, RoutedEventArgs e)
        {


            if (lvOptions.SelectedItems.Count == 0)
            {
                lvOptions.BringIntoView();
                lvOptions.Visibility = Visibility.Visible;
            }

            if (Option.IsChecked == true)
            {
                TreeOptionsRect.Fill = this.FindResource("TreeOptionsActiveIcon") as System.Windows.Media.DrawingBrush;
            }

            Zone.IsChecked = false;
            if (Set.IsChecked == true)
            {
                Set.IsChecked = false;
                lvSets.Visibility = Visibility.Visible;
            }
            if (Systems.IsChecked == true)
            {
                Systems.IsChecked = false;
                lvSystems.Visibility = Visibility.Visible;
            }
            if (tbLists.IsChecked == true)
            {
                tbLists.IsChecked = false;
                lvLists.Visibility = Visibility.Visible;
            }
            ClearListViewSelection();
            Option.BringIntoView();
        }
        /// <summary>
        /// Same as Set_UnChecked, but for the options list and its icon.
        /// </summary>
        private void Option_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeOptionsRect.Fill = this.FindResource("TreeOptionsIcon") as System.Windows.Media.DrawingBrush;
            if (lvOptions.SelectedItems.Count == 0)
            {
                ShowPersonality();

                lvOptions.Visibility = Visibility.Collapsed;


            }
            ErrSymbolHandle();
        }
        /// <summary>
        /// Unlike the other sections, the active zone icon is set without checking IsChecked. The
        /// tree also scrolls to the top before the zone toggle is brought into view.
        /// </summary>
        private void Zone_Checked(object sender, RoutedEventArgs e)
        {
            TreeZoneRect.Fill = this.FindResource("TreeZoneActiveIcon") as System.Windows.Media.Brush;
            if (Systems.IsChecked == true)
            {
                Systems.IsChecked = false;
                lvSystems.Visibility = Visibility.Visible;
            }
            if (Set.IsChecked == true)
            {
                Set.IsChecked = false;
                lvSets.Visibility = Visibility.Visible;
            }
            if (Option.IsChecked == true)
            {
                Option.IsChecked = false;
                lvOptions.Visibility = Visibility.Visible;
            }
            if (tbLists.IsChecked == true)
            {
                tbLists.IsChecked = false;
                lvLists.Visibility = Visibility.Visible;
            }
            ClearListViewSelection();
            scrollViewer.ScrollToTop();
            Zone.BringIntoView();
        }
        /// <summary>
        /// Always returns to the personality view when the zone toggle unchecks, since zones have
        /// no list selection to keep.
        /// </summary>
        private void Zone_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeZoneRect.Fill = this.FindResource("TreeZoneIcon") as System.Windows.Media.Brush;
            ShowPersonality();
            ErrSymbolHandle();
        }
        /// <summary>
        /// Same flow as Set_Checked for the systems list, and it also re-enables the header's
        /// Export button.
        /// </summary>
        private void Systems_Checked(object sender, RoutedEventArgs e)
        {
            if (lvSystems.SelectedItems.Count == 0)
            {
                lvSystems.Visibility = Visibility.Visible;
            }

            if (Systems.IsChecked == true)
            {
                TreeSystemsRect.Fill = this.FindResource("TreeSystemsActiveIcon") as System.Windows.Media.Brush;
            }
            Zone.IsChecked = false;
            if (Set.IsChecked == true)
            {
                Set.IsChecked = false;
                lvSets.Visibility = Visibility.Visible;
            }
            if (Option.IsChecked == true)
            {
                Option.IsChecked = false;
                lvOptions.Visibility = Visibility.Visible;
            }
            if (tbLists.IsChecked == true)
            {
                tbLists.IsChecked = false;
                lvLists.Visibility = Visibility.Visible;
            }
            ClearListViewSelection();
            head.btnExport.IsEnabled = true;
            Systems.BringIntoView();
        }
        /// <summary>
        /// Resets the systems icon, and if no system is selected returns to the personality view
        /// and collapses the systems list.
        /// </summary>
        private void Systems_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeSystemsRect.Fill = this.FindResource("TreeSystemsIcon") as Brush;
            if (lvSystems.SelectedItems.Count == 0)
            {
                ShowPersonality();

                lvSystems.Visibility = Visibility.Collapsed;

            }
            ErrSymbolHandle();
        }
        /// <summary>
        /// Opens the lists section like the other *_Checked handlers but leaves every section icon
        /// unchanged.
        /// </summary>
        private void Lists_Checked(object sender, RoutedEventArgs e)
        {
            if (lvLists.SelectedItems.Count == 0)
            {
                lvLists.Visibility = Visibility.Visible;
            }
            Zone.IsChecked = false;
            if (Set.IsChecked == true)
            {
                Set.IsChecked = false;
                lvSets.Visibility = Visibility.Visible;
            }
            if (Systems.IsChecked == true)
            {
                Systems.IsChecked = false;
                lvSystems.Visibility = Visibility.Visible;
            }
            if (Option.IsChecked == true)
            {
                Option.IsChecked = false;
                lvOptions.Visibility = Visibility.Visible;
            }
            ClearListViewSelection();
            tbLists.BringIntoView();
        }
        /// <summary>
        /// Collapses the lists list and returns to the personality view when nothing in it is
        /// selected, then refreshes the error images.
        /// </summary>
        private void Lists_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeSetRect.Fill = this.FindResource("TreeSetsIcon") as Brush;
            if (lvLists.SelectedItems.Count == 0)
            {
                ShowPersonality();

                lvLists.Visibility = Visibility.Collapsed;

            }
            ErrSymbolHandle();
        }
        /// <summary>
        /// A collapsed list gets a visible error image. An expanded list's image is Hidden rather
        /// than Collapsed, so it keeps its layout space and the tree rows do not shift.
        /// </summary>
        void ErrSymbolHandle()//For showing Error symbol in Collapsed stage only
        {
            if (lvSystems.Visibility == Visibility.Collapsed)
            {
                ErrImageforSystem.Visibility = Visibility.Visible;
            }
            else
            {
                ErrImageforSystem.Visibility = Visibility.Hidden;
            }
            if (lvSets.Visibility == Visibility.Collapsed)
            {
                ErrImageforSets.Visibility = Visibility.Visible;
            }
            else
            {
                ErrImageforSets.Visibility = Visibility.Hidden;
            }
            if (lvOptions.Visibility == Visibility.Collapsed)
            {
                ErrImageforOption.Visibility = Visibility.Visible;
            }
            else
            {
                ErrImageforOption.Visibility = Visibility.Hidden;
            }
            if (lvLists.Visibility == Visibility.Collapsed)
            {
                ErrImageforLists.Visibility = Visibility.Visible;
            }
            else
            {
                ErrImageforLists.Visibility = Visibility.Hidden;
            }
        }
        #endregion
        /// <summary>
        /// Depth-first, pre-order search below obj for the first descendant whose runtime type
        /// equals type exactly; derived types do not match. It returns null for a null start or
        /// when nothing matches. Each child is tested before its own subtree, and the subtree is
        /// searched before the next sibling.
        /// </summary>
        public static DependencyObject FindInVisualTreeDown(DependencyObject obj, Type type)
        {
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child.GetType() == type)
                    {
                        return child;
                    }

                    child = FindInVisualTreeDown(child, type);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Handles the shell's update request. A focused text box, other than one named
        /// PART_FocusSite, or a focused password box loses logical focus to its nearest focusable
        /// ancestor. For other text boxes, a visible grid with a cell in edit mode has that edit
        /// ended and accepted.
        /// </summary>
        private void RPMShellViewModel_UpdatePersonality(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (TextBox control in CommonFunctionalities.FindVisualChildren<TextBox>(this.ActiveItem))
                {
                    // A focused box named PART_FocusSite is treated like an unfocused one and
                    // falls to the grid-edit branch.
                    if (control.IsFocused && (control.Name != "PART_FocusSite"))
                    {
                        var element = (FrameworkElement)control.Parent;
                        // Climbs Parent links until a focusable element is found. If none is,
                        // element is null when passed to SetFocusedElement.
                        while (element != null && element != null && !element.Focusable)
                        {
                            element = (FrameworkElement)element.Parent;
                        }
                        // Focus moves within the text box's own focus scope, so focus held in
                        // other scopes is not touched.
                        FocusManager.SetFocusedElement(FocusManager.GetFocusScope(control), element);
                    }
                    else
                    {
                        // The grid list is re-enumerated for each text box that takes this branch.
                        IEnumerable<RPMDataGrid> rpmdatagrids = CommonFunctionalities.FindVisualChildren<RPMDataGrid>(this.ActiveItem);
                        object common = null;
                        foreach (RPMDataGrid rpmdatagrid in rpmdatagrids)
                        {
                            // common is non-null as soon as the box and any grid share a visual
                            // ancestor, and the first such grid ends the search.
                            common = control.FindCommonVisualAncestor(rpmdatagrid);
                            if (common != null)
                            {
                                break;
                            }
                        }
                        if (common != null)
                        {
                            // The grid that gets its edit ended is the first visible one, not
                            // necessarily the grid matched above.
                            RPMDataGrid rpmDGrid = rpmdatagrids.Where(xd => xd.Visibility == Visibility.Visible).FirstOrDefault();
                            if (rpmDGrid != null)
                            {
                                if (rpmDGrid.xamDataGrid1.ActiveCell != null)
                                {
                                    // Only a cell still in edit mode is committed, so after the
                                    // first text box ends the edit, later boxes in the loop find
                                    // nothing to do. IsEdited is set before the command runs.
                                    if (rpmDGrid.xamDataGrid1.ActiveCell.IsInEditMode)
                                    {
                                        rpmDGrid.IsEdited = true;
                                        rpmDGrid.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
                                    }
                                }

                            }
                        }

                    }
                }

                // Password boxes get only the focus move, with no name exclusion and no grid-edit
                // branch.
                foreach (PasswordBox control in CommonFunctionalities.FindVisualChildren<PasswordBox>(this.ActiveItem))
                {
                    if (control.IsFocused)
                    {
                        var element = (FrameworkElement)control.Parent;
                        while (element != null && element != null && !element.Focusable)
                        {
                            element = (FrameworkElement)element.Parent;
                        }
                        FocusManager.SetFocusedElement(FocusManager.GetFocusScope(control), element);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Walks up visual parents from this control and subscribes to the static
        /// RPMShellViewModel.UpdatePersonality event at the first ancestor whose type is exactly
        /// RPMShellView. If no such ancestor exists, nothing is subscribed.
        /// </summary>
        private void SetUpdatePersonalityEvent()
        {
            System.Windows.DependencyObject parent = this;
            while ((parent = System.Windows.Media.VisualTreeHelper.GetParent(parent)) != null)
            {
                if (parent.GetType() == typeof(RPMShellView))
                {
                    RPMShellViewModel.UpdatePersonality += RPMShellViewModel_UpdatePersonality;
                    return;
                }
            }
        }

        /// <summary>
        /// A left click that lands on rendered content of grd4 runs the same update as the shell
        /// request, with null event arguments.
        /// </summary>
        private void grd4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // HitTest returns null when the point hits nothing rendered in grd4, so clicks on
            // empty, unpainted areas are ignored.
            if (VisualTreeHelper.HitTest(grd4, e.GetPosition(grd4)) != null)
            {
                RPMShellViewModel_UpdatePersonality(sender, null);
            }
        }
    }
}
