/*
 * Keeps a two-branch navigation tree in step with the screen the GlobalViewModel shows, and makes
 * sure pending edits are committed before the shell acts. The tree has a "Sets" toggle with the
 * lvSets list and an "Option" toggle with the lvOptions list. The view model raises Level1/2/3
 * change events whose sender is a ViewModelEnum naming the new screen. The handlers here react by
 * checking a branch, selecting a list item and enabling or disabling the header's print button.
 * Loaded wires these subscriptions, the shell's static UpdateGlobal event and the
 * ShowDeleteConfirmation setting, and Unloaded detaches the last two.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.DataPresenter;
using Caliburn.Micro;
using System.Linq;
using RPM2_ViewModel;
using RPM2_Utilities;
using System.Collections.Generic;
using RPM2_View.CustomControl;
using System.Windows.Media;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for GlobalView.xaml
    /// </summary>
    public partial class GlobalView : UserControl
    {
        /// <summary>
        /// The view model behind this view; located in the constructor and located again by any
        /// handler that finds it null.
        /// </summary>
        GlobalViewModel vm;

        public GlobalView()
        {
            InitializeComponent();
            vm = (GlobalViewModel)ViewModelLocator.LocateForView(this);

            //Clearing the selected text on right click
            EventManager.RegisterClassHandler(typeof(TextBox), ContextMenuOpeningEvent, new ContextMenuEventHandler(t_ContextMenuOpening));

            // WPF can raise Loaded and Unloaded more than once as the control leaves and re-enters
            // the visual tree, so the subscriptions made in Loaded are written to tolerate
            // repeats.
            Loaded += GlobalView_Loaded;
            Unloaded += GlobalView_Unloaded;
        }

        /// <summary>
        /// Clears the selected text on right click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void t_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            (sender as TextBox).ContextMenu = null;
        }

        private void GlobalSet2LevelClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Settings.Default and RPMShellViewModel.UpdateGlobal live longer than this view; dropping
        /// these handlers stops them from calling into a view that has left the tree, and Loaded
        /// attaches them again.
        /// </summary>
        private void GlobalView_Unloaded(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.SettingChanging -= Default_SettingChanging;
            RPMShellViewModel.UpdateGlobal -= RPMShellViewModel_UpdateGlobal;
        }

        /// <summary>
        /// SettingChanging fires before the new value is stored, so the value is read from
        /// e.NewValue rather than from Settings.Default; only ShowDeleteConfirmation is forwarded,
        /// and the cast requires that setting to be a bool.
        /// </summary>
        void Default_SettingChanging(object sender, System.Configuration.SettingChangingEventArgs e)
        {
            if (vm == null)
                vm = (GlobalViewModel)ViewModelLocator.LocateForView(this);

            if (e.SettingName == "ShowDeleteConfirmation")
            {
                if ((bool)e.NewValue)
                    vm.SetShowDeleteConfirmtatus(true);
                else
                    vm.SetShowDeleteConfirmtatus(false);
            }
        }

        private void GlobalView_Loaded(object sender, RoutedEventArgs e)
        {
            if (vm == null)
                vm = (GlobalViewModel)ViewModelLocator.LocateForView(this);

            // Removed before adding so repeated Loaded events never attach these handlers twice.
            vm.Level1Changed -= GlobalView_Level1Changed;
            vm.Level1Changed += GlobalView_Level1Changed;
            vm.Level2Changed -= GlobalView_Level2Changed;
            vm.Level2Changed += GlobalView_Level2Changed;
            vm.Level3Changed -= GlobalView_Level3Changed;
            vm.Level3Changed += GlobalView_Level3Changed;

            // Opens the default screen on first load: with nothing picked in lvSets and the Sets
            // branch unchecked, it checks that branch and asks the view model for the
            // SetsByConvChannelUserPlans screen.
            if (lvSets.SelectedItems.Count == 0)
            {
                // if not already checked, go ahead and check and open Global Sets User Plan
                if (Set.IsChecked == false)
                {
                    Set.IsChecked = true;
                    if (vm == null)
                        vm = (GlobalViewModel)ViewModelLocator.LocateForView(this);
                    vm.HandleScreen(ViewModelEnum.SetsByConvChannelUserPlans);
                }
            }
            // Needs the view to be in the visual tree to find the shell, which is why it runs in
            // Loaded and not in the constructor.
            SetUpdateGlobalEvent();
            // Pushes the current setting value first so the view model starts in sync, then
            // subscribes so later changes are forwarded by Default_SettingChanging.
            vm.SetShowDeleteConfirmtatus(Properties.Settings.Default.ShowDeleteConfirmation);
            Properties.Settings.Default.SettingChanging += Default_SettingChanging;
        }

        /// <summary>
        /// Prints the visible data grid of the active screen, titled with the header path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeaderPrintClick(object sender, RoutedEventArgs e) 
        {
            // Prints only the first grid found that is visible and whose direct parent is visible;
            // the break stops after one print.
            try
            {
                foreach (RPMDataGrid datagrid in ActiveItem.FindVisualChildren<RPMDataGrid>())
                {
                    // The parent test uses exact type equality, so a grid whose parent is a
                    // subclass of Grid or StackPanel, or any other panel, is skipped even when
                    // visible.
                    if (datagrid.Visibility == Visibility.Visible)
                        if ((datagrid.Parent.GetType() == typeof(Grid) && ((Grid)datagrid.Parent).Visibility == Visibility.Visible) || ((datagrid.Parent.GetType() == typeof(StackPanel)) && ((StackPanel)datagrid.Parent).Visibility == Visibility.Visible))
                        {
                            // The print title is the header labels l1, l3 and l5 joined with " > "
                            // separators.
                            string strText = "";
                            string[] strarray = new string[4];
                            strarray[0] = head.l1.Content.ToString();
                            strarray[1] = head.l3.Content.ToString();
                            strarray[2] = head.l5.Content.ToString();
                            for (int i = 0; i < 4; i++)
                            {
                                strText += strarray[i];
                                if (i != 3)
                                {
                                    if (strarray[i+1] != "")
                                        strText += " > ";
                                }
                            }
                            Helper.Utilities.Print(datagrid.xamDataGrid1, strText);

                            break;
                        }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Picking an item in lvSets unchecks both branch toggles so the list item is the only
        /// highlighted node. When ClearListViewSelection sets SelectedIndex to -1, this handler
        /// runs with zero selected items and does nothing.
        /// </summary>
        private void GlobalSet_Selected(object sender, RoutedEventArgs e)
        {
            // this gets called on a SelectionChanged on the lvSet; not really a check or uncheck case
            if ((sender as ListView).SelectedItems.Count > 0)
            {
                Set.IsChecked = false;
                Option.IsChecked = false;
                if ((sender as ListView).Name == "lvSets")
                {
                    lvSets.ScrollIntoView(lvSets.SelectedItem);
                }

            }         
        }

        /// <summary>
        /// Same role as GlobalSet_Selected for lvOptions; the sender is null-checked here before
        /// its selection is read.
        /// </summary>
        private void GlobalOption_Selected(object sender, RoutedEventArgs e)
        {
            // this gets called on a SelectionChanged on the lvOptions; not really a check or uncheck case
            ListView lv = sender as ListView;
            if (lv != null)
            {
                if ((lv.SelectedItems.Count) > 0)
                {
                    Option.IsChecked = false;
                    Set.IsChecked = false;
                    if (lv.Name == "lvOptions")
                    {
                        lvOptions.ScrollIntoView(lvOptions.SelectedItem);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the two branches mutually exclusive and clears both list selections. Level2Changed
        /// calls it directly with null arguments; it reads only control state, so that works. In
        /// that case the icon changes only if Set is already checked.
        /// </summary>
        private void Set_Checked(object sender, RoutedEventArgs e)
        {
            if (Set.IsChecked == true)
            {
                TreeSetRect.Fill = this.FindResource("TreeSetsActiveIcon") as Brush;
            }
      
            Option.IsChecked = false;
            ClearListViewSelection();
        }

        /// <summary>
        /// Restores the inactive Sets icon whenever the toggle is unchecked.
        /// </summary>
        private void Set_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeSetRect.Fill = this.FindResource("TreeSetsIcon") as Brush;
            if (lvSets.SelectedItems.Count == 0)
            {
                Set.IsChecked = false;
            }
        }

        /// <summary>
        /// Checking Options unchecks Sets but leaves lvSets visible, then clears both list
        /// selections. Like Set_Checked, it is also called directly by Level2Changed with null
        /// arguments.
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
                TreeOptionsRect.Fill = this.FindResource("TreeOptionsActiveIcon") as Brush;
            }
            if (Set.IsChecked == true)
            {
                Set.IsChecked = false;
                lvSets.Visibility = Visibility.Visible;
            }

            ClearListViewSelection();
            Option.BringIntoView();
        }

        private void Option_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeOptionsRect.Fill = this.FindResource("TreeOptionsIcon") as Brush;
            if (lvOptions.SelectedItems.Count == 0)
            {
                Option.IsChecked = false;
            }
        }

        private void ClearListViewSelection()
        {
            //Added as IsSelected call back call is not available for listView
            lvSets.SelectedIndex = -1;
            lvOptions.SelectedIndex = -1;
        }

        private void SetsPrintEnableCase()
        {
            if ((ViewModelEnum)head.l3.Tag == ViewModelEnum.SetsByConvChannelUserPlans)
            {
                //level3-chan id network does not have level-5  or level-7 
                if (head.l5.Content == null || (head.l5.Content != null && (head.l5.Content).ToString() == ""))
                {
                    if (head.l7.Content == null || (head.l7.Content != null && (head.l7.Content).ToString() == ""))
                        head.btnPrint.IsEnabled = true;
                }
                //level3 -Mot Trunk sets does not have level 5 but has level 7 data grid
                if (head.l5.Content != null && (head.l5.Content).ToString() != "" && (head.l7.Content != null && (head.l7.Content).ToString() == ""))
                {
                    if (head.TG6.IsChecked==true)
                        head.btnPrint.IsEnabled = false;
                    else
                        head.btnPrint.IsEnabled = true;
                    return;
                }
                if (head.l5.Content != null && (head.l5.Content).ToString() != "" && (head.l7.Content != null && (head.l7.Content).ToString() != ""))
                {
                    if (head.TG3.IsChecked==true)
                        head.btnPrint.IsEnabled = false;
                    else
                        head.btnPrint.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// The sender is the boxed ViewModelEnum of the new top-level screen. Top-level screens are
        /// printable. Only the Sets screen re-checks its branch, so the tree follows navigation
        /// started elsewhere.
        /// </summary>
        private void GlobalView_Level1Changed(object sender, EventArgs e)
        {
            head.btnPrint.IsEnabled = true;
            if ((ViewModelEnum)sender == ViewModelEnum.SetsByConvChannelUserPlans)
            {
                Set.IsChecked = true;
                lvSets.Visibility = Visibility.Visible;
            }

            // A Hidden label is left alone; any other state becomes Collapsed, which also frees
            // its layout space.
            if (head.lblImport.Visibility != Visibility.Hidden)
                head.lblImport.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Maps each second-level screen to its tree item. The branch handler runs first because it
        /// clears both list selections; selecting the item afterwards keeps that selection.
        /// Example: WideAreaVotingGlobalTxSetsUserPlan runs Set_Checked, shows lvSets, then selects
        /// l7.
        /// </summary>
        private void GlobalView_Level2Changed(object sender, EventArgs e)
        {
            head.btnPrint.IsEnabled = true;
            if ((ViewModelEnum)sender == ViewModelEnum.WideAreaScanGlobalTxSetsUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l1.IsSelected = true;
            }

            if ((ViewModelEnum)sender == ViewModelEnum.WideAreaVotingGlobalTxSetsUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l7.IsSelected = true;
            }

            if ((ViewModelEnum)sender == ViewModelEnum.WideAreaQuietGlobalTxSetsUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l9.IsSelected = true;

            }

            if ((ViewModelEnum)sender == ViewModelEnum.AdvancedConvGlobalCCSetsUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l2.IsSelected = true;
            }

            // The first three checks are independent ifs; from here on they form one if/else
            // chain. Since the sender equals one enum value, at most one branch runs either way.
            if ((ViewModelEnum)sender == ViewModelEnum.IndivCallAliasesUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l6.IsSelected = true;
            }
            //IDEN-Group-Sets
            else if ((ViewModelEnum)sender == ViewModelEnum.WideAreaTrunkingGlobalIDENSetsUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l4.IsSelected = true;

            }
            else if ((ViewModelEnum)sender == ViewModelEnum.WideAreaTrunkingGroupListUserPlan)
            {
                
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l3.IsSelected = true;

            }
            else if ((ViewModelEnum)sender == ViewModelEnum.Level5WideareaTrunkingMotorolaGroupListUserPlan)
            {
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l5.IsSelected = true;
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.P25PhoneCallPlanUserPlan)
            {
                Set_Checked(sender, null);
                lvSets.Visibility = Visibility.Visible;
                l8.IsSelected = true;

            }
            else if ((ViewModelEnum)sender == ViewModelEnum.SiteListOptionsUserPlan)
            {
                // The remaining screens belong to the Options branch, so they use Option_Checked
                // and lvOptions instead.
                Option_Checked(sender, null);
                lvOptions.Visibility = Visibility.Visible;
                SiteListOptions.IsSelected = true;
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.GlobalP25WANOptionsUserPlan)
            {
                Option_Checked(sender, null);
                lvOptions.Visibility = Visibility.Visible;
                l10.IsSelected = true;
            }
            else if ((ViewModelEnum)sender == ViewModelEnum.UserAliasListUserPlan)
            {
                Option_Checked(sender, null);
                lvOptions.Visibility = Visibility.Visible;
                UserAliasList.IsSelected = true;
            }

        }

        /// <summary>
        /// Third-level screens leave print disabled until a Level1 or Level2 change enables it
        /// again.
        /// </summary>
        private void GlobalView_Level3Changed(object sender, EventArgs e)
        {
            head.btnPrint.IsEnabled = false;
        }

        /// <summary>
        /// This event will get triggered when global sets or Global options button clicked
        /// If the button clicked is  global sets or Global options branch is unchecked,it will check it again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Level1click(object sender, RoutedEventArgs e)
        {
            // Identifies the clicked button by its displayed text. A button whose content is
            // neither "Global Sets" nor "Global Options" only clears the list selections.
            if (vm == null)
                vm = (GlobalViewModel)ViewModelLocator.LocateForView(this);

            ClearListViewSelection();
            var level1button = sender as Button;
            if (level1button != null)
            {
                if (level1button.Content.ToString() == "Global Sets")
                {
                    Set.IsChecked = true;
                    vm.HandleScreen(ViewModelEnum.SetsByConvChannelUserPlans);
                    return;

                }
                else if (level1button.Content.ToString() == "Global Options")
                {
                    Option.IsChecked = true;
                    vm.HandleScreen(ViewModelEnum.GlobalOptionsUserPlan);
                }
            }

        }

        /// <summary>
        /// A button tagged "Sets" drops the lvSets selection and unchecks the Sets branch. Every
        /// click sets the import label to Hidden, a state Level1Changed leaves alone.
        /// </summary>
        private void Level2click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button).Tag != null && (sender as Button).Tag.ToString() == "Sets")
            {
                lvSets.SelectedItems.Clear();
                Set.IsChecked = false;
            }
            head.lblImport.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Climbs visual parents until it meets an RPMShellView, matched by exact type. It
        /// subscribes only when hosted inside the shell, so without that ancestor nothing is
        /// attached. Removing before adding keeps repeated Loaded events from doubling the handler
        /// on the static event.
        /// </summary>
        private void SetUpdateGlobalEvent()
        {
            DependencyObject parent = this;
            while ((parent = VisualTreeHelper.GetParent(parent)) != null)
            {
                if (parent.GetType() == typeof(RPMShellView))
                {
                    RPMShellViewModel.UpdateGlobal -= RPMShellViewModel_UpdateGlobal;
                    RPMShellViewModel.UpdateGlobal += new RoutedEventHandler(RPMShellViewModel_UpdateGlobal);
                    return;
                }
            }
        }

        /// <summary>
        /// Commits pending user input before the shell acts on the global data. If a TextBox in the
        /// active item has focus, focus moves away so its LostFocus bindings push the text.
        /// Otherwise, if an edit is open in the first visible grid, that edit is ended with its
        /// changes accepted.
        /// </summary>
        private void RPMShellViewModel_UpdateGlobal(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (TextBox t in ActiveItem.FindVisualChildren<TextBox>())
                {
                    // PART_FocusSite is the name of a template part inside a composite control
                    // rather than a plain text field, and the focus shift is not applied to it.
                    if (t.IsFocused && t.Name != "PART_FocusSite")
                    {
                        // move the focus out of text box so that the lost focus gets fired and data is enquired later 

                        FrameworkElement c = t.Parent as FrameworkElement;
                        // Walks up logical parents to the nearest focusable element. If none
                        // exists, c stays null and the focused element of the scope is cleared,
                        // which still makes the text box lose focus.
                        while (c != null && (c != null && !c.Focusable))
                        {
                            c = c.Parent as FrameworkElement;
                        }

                        //set focus away from text box (to a parent control)
                        FocusManager.SetFocusedElement(FocusManager.GetFocusScope(t), c);
                    }
                    else
                    {
                        //Check in data grid for anyactive cell
                        IEnumerable<RPMDataGrid> lstgrd = ActiveItem.FindVisualChildren<RPMDataGrid>();
                        DependencyObject ancestor = null;
                        foreach (RPMDataGrid dgrid in lstgrd)
                        {
                            // The grid-editing path is taken only when the text box shares a
                            // visual ancestor with one of the active item's grids.
                            ancestor = t.FindCommonVisualAncestor(dgrid);
                            if (ancestor != null)
                                break;
                        }

                        //p2-3472  End editMode only the visble grid
                        if (ancestor != null)
                        {
                            // Only the first visible grid is checked. IsEdited is set before the
                            // command so that grid records that it held an edit it just committed.
                            RPMDataGrid firstvisibledata = lstgrd.Where(xd => xd.Visibility == Visibility.Visible).FirstOrDefault();
                            if (firstvisibledata != null)
                            {
                                if (firstvisibledata.xamDataGrid1.ActiveCell != null && firstvisibledata.xamDataGrid1.ActiveCell.IsInEditMode)
                                {
                                    firstvisibledata.IsEdited = true;
                                    firstvisibledata.xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with this handler's name so callers of the shell event
                // see where it came from.
                throw new RPM2ViewException("GlobalView.RPMShellViewModel_UpdateGlobal handler caught an exception", ex);
            }
        }
    }
}
