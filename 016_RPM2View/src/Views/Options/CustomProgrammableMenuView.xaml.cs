/*
 * Shows the programmable menu options as eighteen XamDataGrids, six per privilege level (full,
 * custom, restricted), each bound to one top-level menu item's SubMenu list. On Loaded the view
 * model is resolved through ViewModelLocator, the grids are bound, sub-items of entries whose
 * Display is "False" are disabled, and only the panel matching PrivLevel is shown. SizeChanged
 * recomputes the shared width fields and pushes them into every grid and expander. The expander
 * buttons toggle a top-level item's Display between Protected and True through the menuItem
 * collection that Loaded captures, so they rely on Loaded having run. Closing is hooked to the
 * view model's AttemptingDeactivation; it unhooks itself, deactivates the view model and detaches
 * every grid's data.
 */
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace RPM2_View.Views.Options
{
    public partial class CustomProgrammableMenuView
    {
        /// <summary>
        /// The view model's CustomMenuItem collection, captured in Loaded; the expander button
        /// handlers and DynamicMenuConfigBinding look items up in it by name, so they fail if they
        /// run before Loaded assigns it.
        /// </summary>
        ObservableCollection<CustomProgrammableMenuItem> menuItem;
        /// <summary>
        /// Chooses column 0 or 1 for the next sub-menu block in DynamicMenuConfigBinding; reset to
        /// true for each top-level item and flipped after every block.
        /// </summary>
        private bool isLeft;

        #region Items

        /// <summary>
        /// Compared against the string values of Display and PrivLevel, and used as the expander
        /// button captions; comparisons are exact and case-sensitive.
        /// </summary>
        private const string DISABLE = "Disable";
        private const string ENABLE = "Enable";
        private const string TRUE = "True";
        private const string FALSE = "False";
        private const string FULL = "Full";
        private const string CUSTOM = "Custom";
        #endregion

        #region MyRegion
        /// <summary>
        /// Computed in SizeChanged from the view's ActualWidth, each nesting level 30 narrower than
        /// the one above; SetDataGridWidth reads them, so they stay 0 until the first size change.
        /// </summary>
        private double ColumnWidth;
        private double NestedColumnWidth;
        private double InnerNestedColumnWidth;
        private double ExpanderWidth;
        /// <summary>
        /// Together these make XamDataGrid_GotFocus act only on the first focus after
        /// LostLogicalFocus resets them.
        /// </summary>
        private bool ActiveCellEnable;
        private int setGridFocus;
        /// <summary>
        /// Set in Loaded; Closing falls back to its sender when this is still null.
        /// </summary>
        private CustomProgrammableMenuViewModel vmCustomPMenu;
        /// <summary>
        /// Running count of expanded records, compared against grdFullCall's top-level record count
        /// to choose the toggle's checked, unchecked or indeterminate state.
        /// </summary>
        private int expanded;
        /// <summary>
        /// Captured by togloaded; the expand and collapse handlers set IsChecked on it and so
        /// depend on togloaded having run.
        /// </summary>
        private ToggleButton tog;

        #endregion
        public CustomProgrammableMenuView()
        {
            // Must come before EventBinidnig, because the grid and expander fields are created by
            // the XAML load.
            InitializeComponent();
            EventBinidnig();
        }


        #region Method

        /// <summary>
        /// Hooks RecordsInViewChanged and InitializeRecord on each grid listed here, then Loaded
        /// and SizeChanged on the view; grids not named here get no such hooks from this method.
        /// </summary>
        private void EventBinidnig()
        {
            grdFullCall.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullCall.InitializeRecord += XamGrid_InitializeRecord;
            grdFullScan.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullScan.InitializeRecord += XamGrid_InitializeRecord;
            grdFullSecurity.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullSecurity.InitializeRecord += XamGrid_InitializeRecord;
            grdFullMessage.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullMessage.InitializeRecord += XamGrid_InitializeRecord;
            grdFullUtility.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullUtility.InitializeRecord += XamGrid_InitializeRecord;
            grdFullZone.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdFullZone.InitializeRecord += XamGrid_InitializeRecord;

            grdCustomCALL.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdCustomCALL.InitializeRecord += XamGrid_InitializeRecord;
            grdCustomSCAN.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdCustomSCAN.InitializeRecord += XamGrid_InitializeRecord;
            grdCustomUTILITY.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdCustomUTILITY.InitializeRecord += XamGrid_InitializeRecord;

            grdRestrictedCall.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdRestrictedCall.InitializeRecord += XamGrid_InitializeRecord;
            grdRestrictedScan.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdRestrictedScan.InitializeRecord += XamGrid_InitializeRecord;
            grdRestrictedUtility.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
            grdRestrictedUtility.InitializeRecord += XamGrid_InitializeRecord;
            Loaded += CustomProgrammableMenuView_Loaded;
            SizeChanged += CustomProgrammableMenuView_SizeChanged;
        }

        /// <summary>
        /// Chooses a layout per item: top-level records (no parent expandable record) get "Main";
        /// nested items get "HiddenColumns1" when their parent item is one of the five names
        /// tested, and "HiddenColumns" otherwise or when the parent's data item is null.
        /// </summary>
        private void XamDataGrid_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
        {
            XamDataGrid dataGrid = (XamDataGrid)sender;
            if (e.ParentExpandableFieldRecord == null)
            {
                e.FieldLayout = dataGrid.FieldLayouts["Main"];
            }
            else
            {   
                // The cast throws InvalidCastException if the parent record's data item is some
                // other type; only a null item is handled.
                CustomProgrammableMenuItem dataItem = (CustomProgrammableMenuItem)(e.ParentExpandableFieldRecord.ChildRecords.ParentDataRecord.DataItem);
                if (dataItem != null)
                {
                    if (dataItem.Name == CustomMenuItemName.GE_GEN || dataItem.Name == CustomMenuItemName.GE_GTT ||
                        dataItem.Name== CustomMenuItemName.LE_LOGIN || dataItem.Name == CustomMenuItemName.FUNCLIST ||
                        dataItem.Name == CustomMenuItemName.VAB_ADMIN)
                        e.FieldLayout = dataGrid.FieldLayouts["HiddenColumns1"];
                    else
                        e.FieldLayout = dataGrid.FieldLayouts["HiddenColumns"];
                }
                else
                    e.FieldLayout = dataGrid.FieldLayouts["HiddenColumns"];
            }
        }


        private void CustomProgrammableMenuView_Loaded(object sender, RoutedEventArgs e)
        {


            // LocateForView can return null, in which case nothing is bound and Closing is never
            // hooked to the view model.
            vmCustomPMenu = (CustomProgrammableMenuViewModel)ViewModelLocator.LocateForView(this);
            if (vmCustomPMenu == null) { return; }

            // Subscribed here so cleanup runs when the view model is about to deactivate; Closing
            // removes this subscription itself.
            vmCustomPMenu.AttemptingDeactivation += Closing;
            menuItem = vmCustomPMenu.CustomMenuItem;
            // Fixed indices 0 to 5 require each of FullMenuItem, CustomMenuItem and
            // RestrictedMenuItem to hold at least six entries, in the order the grids are named
            // here: call, scan, security, message, utility, zone.
            grdFullCall.DataSource = vmCustomPMenu.FullMenuItem[0].SubMenu;
            grdFullScan.DataSource = vmCustomPMenu.FullMenuItem[1].SubMenu;
            grdFullSecurity.DataSource = vmCustomPMenu.FullMenuItem[2].SubMenu;
            grdFullMessage.DataSource = vmCustomPMenu.FullMenuItem[3].SubMenu;
            grdFullUtility.DataSource = vmCustomPMenu.FullMenuItem[4].SubMenu;
            grdFullZone.DataSource = vmCustomPMenu.FullMenuItem[5].SubMenu;

            grdCustomCALL.DataSource = vmCustomPMenu.CustomMenuItem[0].SubMenu;
            grdCustomSCAN.DataSource = vmCustomPMenu.CustomMenuItem[1].SubMenu;
            grdCustomSECURITY.DataSource = vmCustomPMenu.CustomMenuItem[2].SubMenu;
            grdCustomMESSAGE.DataSource = vmCustomPMenu.CustomMenuItem[3].SubMenu;
            grdCustomUTILITY.DataSource = vmCustomPMenu.CustomMenuItem[4].SubMenu;
            grdCustomZONE.DataSource = vmCustomPMenu.CustomMenuItem[5].SubMenu;

            grdRestrictedCall.DataSource = vmCustomPMenu.RestrictedMenuItem[0].SubMenu;
            grdRestrictedScan.DataSource = vmCustomPMenu.RestrictedMenuItem[1].SubMenu;
            grdRestrictedSecurity.DataSource = vmCustomPMenu.RestrictedMenuItem[2].SubMenu;
            grdRestrictedMessage.DataSource = vmCustomPMenu.RestrictedMenuItem[3].SubMenu;
            grdRestrictedUtility.DataSource = vmCustomPMenu.RestrictedMenuItem[4].SubMenu;
            grdRestrictedZone.DataSource = vmCustomPMenu.RestrictedMenuItem[5].SubMenu;

            // Only the six custom grids are made editable here; full and restricted grids keep
            // their XAML settings.
            grdCustomCALL.FieldSettings.AllowEdit = true;
            grdCustomSCAN.FieldSettings.AllowEdit = true;
            grdCustomUTILITY.FieldSettings.AllowEdit = true;
            grdCustomSECURITY.FieldSettings.AllowEdit = true;
            grdCustomMESSAGE.FieldSettings.AllowEdit = true;
            grdCustomZONE.FieldSettings.AllowEdit = true;


            #region Read-only Data grid*
            //CALL
            //Main Menu
            #region Custom CALL
            // INTRODUCE_CALL
            if (vmCustomPMenu.CustomMenuItem[0].SubMenu[4].Display == FALSE)
            {
                // Record index n of the grid corresponds to SubMenu[n] because the records come
                // from that list in order. For example, if CustomMenuItem[0].SubMenu[4].Display is
                // "False", every sub-item under record 4 of grdCustomCALL is disabled.
                ChangeSubMenuEditable((DataRecord)grdCustomCALL.Records[4]);
            }

            //TRANSFER

            if (vmCustomPMenu.CustomMenuItem[0].SubMenu[6].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomCALL.Records[6]);
            }
            #endregion

            #region Custom SCAN
            // E911
            if (vmCustomPMenu.CustomMenuItem[1].SubMenu[1].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomSCAN.Records[1]);
            }
            else
            {
                // When E911 itself is shown, its sub-items can still be hidden one by one:
                // childRecords[0] is the expandable record holding the nested list, and its
                // ChildRecords[0] and [1] are the first two sub-items.
                var childRecords = ((DataRecord)grdCustomSCAN.Records[1]).ChildRecords;
                if (vmCustomPMenu.CustomMenuItem[1].SubMenu[1].SubMenu[0].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)childRecords[0].ChildRecords[0]); // UGC

                if (vmCustomPMenu.CustomMenuItem[1].SubMenu[1].SubMenu[1].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)childRecords[0].ChildRecords[1]); // PosCall

            }
            #endregion Custom SCAN

            #region Custom UTILITY
            // GLOBAL_ESPANOL
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[0].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[0]);
            }
            // PREFERENCES
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[2].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[2]);
            }
            else
            {
                // Same pattern for PREFERENCES when it is shown: only its second sub-item, index
                // 1, is checked individually.
                var grdRecord = ((DataRecord)grdCustomUTILITY.Records[2]).ChildRecords;
                if (vmCustomPMenu.CustomMenuItem[4].SubMenu[2].SubMenu[1].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)grdRecord[0].ChildRecords[1]); // RADIO
            }

            // QUALIFY
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[3].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[3]);
            }
            // RECORD
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[4].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[4]);
            }
            // R_O_EL_MENU
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[5].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[5]);
            }
            // RPM_VERIFY
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[6].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[6]);
            }
            // REMOTE_DIAG
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[7].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[7]);
            }
            // TRANSACTION_CONTROL
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[9].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[9]);
            }
            // UTIL_USER_GROUPS 
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[10].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[10]);
            }

            // E911
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[1].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[1]);
            }

            //VAB
            if (vmCustomPMenu.CustomMenuItem[4].SubMenu[6].Display == FALSE)
            {
                ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[6]);
            }
            else
            {
                // When utility item 6 is shown, its sub-items 0 and 3 are checked individually.
                // Items 12 and 13 are checked only inside this branch, and the Records.Count
                // guards keep those indices in range on grids with fewer rows.
                var childRecord = ((DataRecord)grdCustomUTILITY.Records[6]).ChildRecords;
                if (vmCustomPMenu.CustomMenuItem[4].SubMenu[6].SubMenu[0].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)childRecord[0].ChildRecords[0]); // Monitoring

                if (vmCustomPMenu.CustomMenuItem[4].SubMenu[6].SubMenu[3].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)childRecord[0].ChildRecords[3]); // List

                // BroadCast (report Rpm2)
                if (grdCustomUTILITY.Records.Count > 12 && vmCustomPMenu.CustomMenuItem[4].SubMenu[12].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[12]);

                // BroadCast (report Ansi)
                if (grdCustomUTILITY.Records.Count > 13 && vmCustomPMenu.CustomMenuItem[4].SubMenu[13].Display == FALSE)
                    ChangeSubMenuEditable((DataRecord)grdCustomUTILITY.Records[13]);
            }
            #endregion Custom UTILITY

            //PRIVILAGE
            if (vmCustomPMenu.PrivLevel == FULL)
            {
                // "Full" shows the full panel, "Custom" the custom panel, and any other PrivLevel
                // value, including null, falls through to the restricted panel;
                // cmb_SelectionChanged repeats the same three-way choice.
                MenuConfigPanel_Full_Intend.Visibility = Visibility.Visible;
                MenuConfigPanel_Custom.Visibility = Visibility.Collapsed;
                MenuConfigPanel_Restricted.Visibility = Visibility.Collapsed;
            }
            else if (vmCustomPMenu.PrivLevel == CUSTOM)
            {
                MenuConfigPanel_Full_Intend.Visibility = Visibility.Collapsed;
                MenuConfigPanel_Custom.Visibility = Visibility.Visible;
                MenuConfigPanel_Restricted.Visibility = Visibility.Collapsed;
            }
            else
            {
                MenuConfigPanel_Full_Intend.Visibility = Visibility.Collapsed;
                MenuConfigPanel_Custom.Visibility = Visibility.Collapsed;
                MenuConfigPanel_Restricted.Visibility = Visibility.Visible;
            }
            //hides the expansion indicator of the program menus
            RemoveProgramSubMenus((DataRecord)grdCustomUTILITY.Records[4]);
            // Record 4 of each utility grid keeps its children but has its expansion indicator set
            // to Hidden, which keeps the indicator's space while preventing the user from opening
            // it.
            RemoveProgramSubMenus((DataRecord)grdFullUtility.Records[4]);
            RemoveProgramSubMenus((DataRecord)grdRestrictedUtility.Records[4]);
            RPMFocusManager.SetFocus();

            #endregion
        }

        /// <summary>
        /// Runs once per deactivation attempt. Unhooking first means a later attempt does not
        /// re-enter; the grids then lose their data sources and are removed from the container
        /// before DataContext is cleared. Any exception is logged and not rethrown.
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs e)//Cleanup Method
        {
            try
            {
                if (vmCustomPMenu == null)
                {
                    // Covers the case where Loaded never stored the view model, for example when
                    // the locator returned null.
                    vmCustomPMenu = sender as CustomProgrammableMenuViewModel;
                }

                if (vmCustomPMenu != null)
                {
                    vmCustomPMenu.AttemptingDeactivation -= Closing;
                    vmCustomPMenu.ViewModelDeactivate();
                    grdFullCall.DataSource = null;
                    grdFullScan.DataSource = null;
                    grdFullSecurity.DataSource = null;
                    grdFullMessage.DataSource = null;
                    grdFullUtility.DataSource = null;
                    grdFullZone.DataSource = null;
                    grdCustomCALL.DataSource = null;
                    grdCustomSCAN.DataSource = null;
                    grdCustomSECURITY.DataSource = null;
                    grdCustomMESSAGE.DataSource = null;
                    grdCustomUTILITY.DataSource = null;
                    grdCustomZONE.DataSource = null;
                    grdRestrictedCall.DataSource = null;
                    grdRestrictedScan.DataSource = null;
                    grdRestrictedSecurity.DataSource = null;
                    grdRestrictedMessage.DataSource = null;
                    grdRestrictedUtility.DataSource = null;
                    grdRestrictedZone.DataSource = null;
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullCall);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullScan);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullSecurity);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullMessage);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullUtility);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdFullZone);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomCALL);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomSCAN);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomSECURITY);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomMESSAGE);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomUTILITY);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdCustomZONE);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedCall);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedScan);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedSecurity);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedMessage);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedUtility);
                    grdCustomProgrammableMenuOptions.Children.Remove(grdRestrictedZone);
                    DataContext = null;
                }

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CustomProgrammableMenuView, "Custom Programmable Menu View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }


        private void SetDataGridWidth(XamDataGrid xdg, Expander expander, bool innerMenuWidth)
        {

           // Requires layouts 0 and 1 to exist, and layout 2 when innerMenuWidth is true,
           // otherwise the index throws. Example: ActualWidth 1015 gives ExpanderWidth 1000,
           // ColumnWidth 485, NestedColumnWidth 455 and InnerNestedColumnWidth 425.
           expander.Width = ExpanderWidth;
            xdg.FieldSettings.Width = new FieldLength(ColumnWidth);
            xdg.FieldSettings.Width = new FieldLength(ColumnWidth);
            // When layout 0 has no fields, its first field item gets the width instead; that path
            // needs at least one FieldItem.
            if(xdg.FieldLayouts[0].Fields.Count > 0)
            {
                xdg.FieldLayouts[0].Fields[0].Width = new FieldLength(ColumnWidth);
            }
            else
            {
                xdg.FieldLayouts[0].FieldItems[0].Width = new FieldLength(ColumnWidth);

            }
            xdg.FieldLayouts[1].Fields[0].Width = new FieldLength(NestedColumnWidth);

            if (innerMenuWidth)
            {
                // The innermost width reaches zero or below on a narrow view: ActualWidth 165
                // gives 150, 60, 30 and then 0, so the third layout is left unchanged.
                if ( InnerNestedColumnWidth > 0)
                {
                    xdg.FieldLayouts[2].Fields[0].Width = new FieldLength(InnerNestedColumnWidth);
                }
            }
        }

        /// <summary>
        /// Takes a top-level record: its ChildRecords[0] is the expandable record whose children
        /// are the sub-items. Each sub-item is disabled, and any sub-item with children has its own
        /// next level disabled too, two levels in all; deeper levels are untouched. The record must
        /// have at least one child record or the index throws.
        /// </summary>
        private void ChangeSubMenuEditable(DataRecord subMenuCollection)
        {
            subMenuCollection.ChildRecords[0].ChildRecords.ToList().ForEach(sm =>
            {
                sm.IsEnabled = false;
                if (sm.HasChildren)
                {
                    //Set UTIL_USR_GRPS sub menu, because it is 4th level menu
                    ((DataRecord)sm).ChildRecords[0].ChildRecords.ToList().ForEach(i => i.IsEnabled = false);
                }
            });
        }

        private void RemoveProgramSubMenus(DataRecord subMenuCollection)
        {
            // Reaches the record through its child collection's ParentRecord and sets the
            // expansion indicator there; the children themselves are left in place.
            subMenuCollection.ChildRecords.ParentRecord.ExpansionIndicatorVisibility = Visibility.Hidden;
        }

        //called when the amount of records are known.
        //i.e. couldnt be set ahead of time..changes default style where there are no records.
        private void XamGrid_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            {//we will set the defualt style for the expansion indicators where there is no record
                // Null records are skipped; a record with children keeps whatever indicator
                // visibility it already had, while Collapsed also removes the indicator's space.
                if (e.Record != null && !e.Record.HasChildren)
                {
                    e.Record.ExpansionIndicatorVisibility = Visibility.Collapsed;
                }
            }
        }


        private void togloaded(object sender, RoutedEventArgs e)
        {
            //for future expansion and collapse buttons
            tog = (ToggleButton)sender;
            // Stores the toggle for later handlers and starts with every grdFullCall record
            // expanded and the toggle checked.
            grdFullCall.FieldLayouts[0].DataPresenter.Records.ExpandAll(true);
            tog.IsChecked = true;
        }

        private void cImportView_Loaded(object sender, RoutedEventArgs e)
        {
            // On true, expands every grdFullCall record and sets the counter to the top-level
            // record count, so collapse events count down from "all expanded". On false or null,
            // collapses all. Uses tog, so togloaded must already have run.
            if (((ToggleButton)sender).IsChecked == true)
            {
                grdFullCall.FieldLayouts[0].DataPresenter.Records.ExpandAll(true);
                expanded = grdFullCall.FieldLayouts[0].DataPresenter.Records.Count;
                tog.IsChecked = true;
            }
            else
            {
                grdFullCall.FieldLayouts[0].DataPresenter.Records.CollapseAll(true);
                tog.IsChecked = false;
            }
        }

        private void exp_Loaded(object sender, RoutedEventArgs e)
        {
            // Finds the first Grid inside the expansion indicator and paints it with the
            // "background" resource; FindResource throws if that key is missing, and a resource of
            // another type becomes null through the cast.
            Grid scrollBackground = Infragistics.Windows.Utilities.GetDescendantFromType(sender as Infragistics.Windows.Controls.ExpansionIndicator, typeof(Grid), true) as Grid;
            if (scrollBackground != null)
            {
                scrollBackground.Background = FindResource("background") as LinearGradientBrush;
            }
        }


        private void DataPresenter_RecordCollapsed(object sender, RecordCollapsedEventArgs e)
        {
            // Only records with a visible indicator are counted. Example with 5 top-level records
            // and the counter at 5: one collapse gives 4, so the toggle becomes indeterminate
            // (null); further collapses down to 0 uncheck it.
            if (e.Record.ExpansionIndicatorVisibility == Visibility.Visible)
            {
                expanded--;
                if (expanded == 0)
                {
                    tog.IsChecked = false;
                }
                else if (expanded == grdFullCall.FieldLayouts[0].DataPresenter.Records.Count)
                {
                    tog.IsChecked = true;
                }
                else
                {
                    tog.IsChecked = null;
                }
            }
        }

        private void DataPresenter_RecordExpanding(object sender, RecordExpandingEventArgs e)
        {
            // Mirror of the collapse handler: the counter goes up, and reaching grdFullCall's
            // top-level record count (for example 4 to 5 of 5) checks the toggle, while
            // intermediate values leave it indeterminate.
            if (e.Record.ExpansionIndicatorVisibility == Visibility.Visible)
            {
                expanded++;
                if (expanded == 0)
                {
                    tog.IsChecked = false;
                }
                else if (expanded == grdFullCall.FieldLayouts[0].DataPresenter.Records.Count)
                {
                    tog.IsChecked = true;
                }
                else
                {
                    tog.IsChecked = null;
                }
            }
        }

        //we will set the style for the headers and where there are no records..
        void xamDataGrid1_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Reapplies the nested record styles to the second and third layouts each time the
            // visible records change; the Count checks skip levels the grid does not have.
            XamDataGrid xamDataGrid1 = (XamDataGrid)sender;
            if (xamDataGrid1.FieldLayouts.Count > 1)
            {
                xamDataGrid1.FieldLayouts[1].Settings.DataRecordPresenterStyle = FindResource("nestedlayout") as Style;
            }
            if (xamDataGrid1.FieldLayouts.Count > 2)
            {
                xamDataGrid1.FieldLayouts[2].Settings.DataRecordPresenterStyle = FindResource("innernestedlayout") as Style;
            }
        }


        // Changes the width of the cells in scan grid Which has different column widths
        private void LabelPresenter_changesize(object sender, SizeChangedEventArgs e)
        {
            // A header from layout 0 copies its resolved label width to the field with the same
            // name in layout 1; any other header copies to layout 0, and only when its own Width
            // is set. Both layouts must contain a field of that name or the name indexer fails.
            if (grdFullScan.FieldLayouts[0].Fields.Contains(((LabelPresenter)sender).Field))
            {
                grdFullScan.FieldLayouts[1].Fields[((LabelPresenter)sender).Field.Name].Width = new FieldLength(((LabelPresenter)sender).Field.LabelWidthResolved);
            }
            else
            {
                if (((LabelPresenter)sender).Field.Width != null)
                {
                    grdFullScan.FieldLayouts[0].Fields[((LabelPresenter)sender).Field.Name].Width = new FieldLength(((LabelPresenter)sender).Field.LabelWidthResolved);
                }
            }
        }

        // Changes the width of the cells in scan grid Which has different column widths
        private void EventSetter_OnHandler(object sender, SizeChangedEventArgs e)
        {
            // Headers inside a XamDataGrid are ignored. Otherwise the width is mirrored by field
            // Index between the two grdFullScan layouts, so both layouts need a field at that
            // position.
            LabelPresenter HeaderObj = sender as LabelPresenter;
            if (FindParent<XamDataGrid>(HeaderObj) != null)
                return;
            if (HeaderObj != null)
            {
                if (grdFullScan.FieldLayouts[0].Fields.Contains(HeaderObj.Field))
                {
                    grdFullScan.FieldLayouts[1].Fields[HeaderObj.Field.Index].Width = new FieldLength(HeaderObj.Field.CellWidthResolved);
                }
                if (grdFullScan.FieldLayouts[1].Fields.Contains(HeaderObj.Field))
                {
                    grdFullScan.FieldLayouts[0].Fields[HeaderObj.Field.Index].Width = new FieldLength(HeaderObj.Field.CellWidthResolved);
                }
            }
        }

        // Changes the view of the columns in the both grids when the order of the collumns is changed.
        private void Grid_OnFieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
        {
            // Copies each field's actual position from the layout that moved to the field with the
            // same Index in the other layout of grdFullCall. Going from layout 0 to 1, fields
            // beyond layout 1's count are skipped.
            if (grdFullCall.FieldLayouts[0].Fields.Contains(e.Field))
            {
                foreach (Field fieldLayout in grdFullCall.FieldLayouts[0].Fields)
                {
                    if (fieldLayout.Index < grdFullCall.FieldLayouts[1].Fields.Count)
                    {
                        grdFullCall.FieldLayouts[1].Fields[fieldLayout.Index].ActualPosition = new FieldPosition(fieldLayout.ActualPosition.Column,
                        fieldLayout.ActualPosition.Row, fieldLayout.ActualPosition.ColumnSpan, fieldLayout.ActualPosition.RowSpan);
                    }
                }
            }

            if (grdFullCall.FieldLayouts[1].Fields.Contains(e.Field))
            {
                foreach (Field fieldLayout in grdFullCall.FieldLayouts[1].Fields)
                {
                    grdFullCall.FieldLayouts[0].Fields[fieldLayout.Index].ActualPosition = new FieldPosition(fieldLayout.ActualPosition.Column,
                        fieldLayout.ActualPosition.Row, fieldLayout.ActualPosition.ColumnSpan, fieldLayout.ActualPosition.RowSpan);
                }
            }
        }

        //on lost focus of the both the grids
        private void FocusContainer_LostLogicalFocus(object sender, RoutedEventArgs e)
        {
            // Resetting the counter lets the next GotFocus re-arm ActiveCellEnable.
            ActiveCellEnable = false;
            setGridFocus = 0;
        }


        //When the grid has focus set the Selection to first cell...Only once.
        private void XamDataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only the first focus after a reset arms the flag, and it is cleared at once when the
            // grid has a non-null first record. The counter grows on every focus, so two focus
            // events give 2 and nothing re-arms until LostLogicalFocus sets it back to 0.
            XamDataGrid dataGrid = (XamDataGrid)sender;
            if (setGridFocus == 0)
            {
                ActiveCellEnable = true;
            }
            if (ActiveCellEnable && dataGrid.Records.Count > 0)
            {
                if (dataGrid.Records[0] != null)
                {
                    ActiveCellEnable = false;
                }
            }
            setGridFocus++;

        }
        private void xamDataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Unless an open ComboBox holds mouse capture, the preview event is marked handled and
            // a new bubbling MouseWheel is raised from the grid itself. The grid's inner elements
            // therefore don't see it, while the grid's ancestors do.
            if (e.MouseDevice.Captured == null || !(e.MouseDevice.Captured is ComboBox))
            {
                var newEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                XamDataGrid dataGrid = sender as XamDataGrid;
                {
                    e.Handled = true;
                    newEventArgs.RoutedEvent = UIElement.MouseWheelEvent;
                    dataGrid.RaiseEvent(newEventArgs);
                }
            }
        }

        //change even for admin privilege level

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Resolves the view model again instead of using the stored field, and applies the
                // same panel choice as Loaded. Any exception is swallowed.
                CustomProgrammableMenuViewModel vm = (CustomProgrammableMenuViewModel)ViewModelLocator.LocateForView(this);
                if (vm == null) { return; }
                if (vm.PrivLevel == FULL)
                {
                    MenuConfigPanel_Full_Intend.Visibility = Visibility.Visible;
                    MenuConfigPanel_Custom.Visibility = Visibility.Collapsed;
                    MenuConfigPanel_Restricted.Visibility = Visibility.Collapsed;
                }
                else if (vm.PrivLevel == CUSTOM)
                {
                    MenuConfigPanel_Full_Intend.Visibility = Visibility.Collapsed;
                    MenuConfigPanel_Custom.Visibility = Visibility.Visible;
                    MenuConfigPanel_Restricted.Visibility = Visibility.Collapsed;
                }
                else
                {
                    MenuConfigPanel_Full_Intend.Visibility = Visibility.Collapsed;
                    MenuConfigPanel_Custom.Visibility = Visibility.Collapsed;
                    MenuConfigPanel_Restricted.Visibility = Visibility.Visible;
                }

            }
            catch
            { }
        }

        //event to button to enable and disable the buttons individually
        private void DefaultButton_Loaded(object sender, RoutedEventArgs e)
        {
            // The item name is taken from the enclosing Expander's Name with "CustomExpander"
            // removed and uppercased, then matched against uppercased menu names. For example,
            // "CallCustomExpander" gives "CALL". A missing match leaves selectedDisplay null, and
            // the Display read then throws; the expander's content must be a StackPanel.
            Button someButton = (Button)sender;

            Expander expanderObj = FindParent<Expander>(someButton);
            string expName = expanderObj.Name;
            expName = expName.Replace("CustomExpander", "").ToUpper();
            CustomProgrammableMenuItem selectedDisplay = menuItem.Where(m => m.Name.ToString().ToUpper() == expName).FirstOrDefault();
            StackPanel panelObj = (StackPanel)expanderObj.Content;
            // "False" and "Protected" both show the Enable caption, collapse the expander and lock
            // the Display column (field 1 of layout 0) in every XamDataGrid found in the panel's
            // visual tree.
            if (selectedDisplay.Display == FALSE || selectedDisplay.Display == CustomMenuItemDisplay.Protected.ToString())
            {
                someButton.Content = ENABLE;
                expanderObj.IsExpanded = false;
                foreach (XamDataGrid xdgMain in FindVisualChildren<XamDataGrid>(panelObj))
                {
                    xdgMain.FieldLayouts[0].Fields[1].AllowEdit = false;
                }
            }
            else
            {
                someButton.Content = DISABLE;
                expanderObj.IsExpanded = true;
            }

        }

        private void DefaultButton_Click(object sender, RoutedEventArgs e)
        {
            // Finds the item the same way as DefaultButton_Loaded and toggles it based on the
            // current caption, so the caption set there must match the DISABLE constant exactly.
            Button someButton = (Button)sender;
            Expander expanderObj = FindParent<Expander>(someButton);
            string expName = expanderObj.Name;
            expName = expName.Replace("CustomExpander", "").ToUpper();
            StackPanel panelObj = (StackPanel)expanderObj.Content;
            CustomProgrammableMenuItem selectedDisplay = menuItem.Where(m => m.Name.ToString().ToUpper() == expName).FirstOrDefault();



            if (someButton.Content.ToString() == DISABLE)
            {
                // Disabling stores "Protected" on the top-level item, locks the Display column of
                // every grid visually under the panel and collapses the expander.
                someButton.Content = ENABLE;
                selectedDisplay.Display = CustomMenuItemDisplay.Protected.ToString();
                foreach (XamDataGrid xdgMain in FindVisualChildren<XamDataGrid>(panelObj))
                {
                    xdgMain.FieldLayouts[0].Fields[1].AllowEdit = false;
                }
                expanderObj.IsExpanded = false;
            }
            else
            {
                // Enabling stores "True" and expands the expander, then unlocks only the grid
                // found by logical name "grdCustom" plus the uppercased item name, for example
                // "grdCustomCALL".
                selectedDisplay.Display = CustomMenuItemDisplay.True.ToString();
                someButton.Content = DISABLE;
                expanderObj.IsExpanded = true;
                XamDataGrid grid = RPMFocusManager.FindLogicalDescendentByName(panelObj, "grdCustom" + selectedDisplay.Name.ToString().ToUpper()) as XamDataGrid;
                grid.FieldLayouts[0].Fields[1].AllowEdit = true;
            }
        }
        // to change the editors inside the grids where the menu items are disabled.
        private void Display_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The editor's DataContext is the row's DataRecord. For a row with children, "False"
            // disables two levels of sub-items as ChangeSubMenuEditable does; any other value
            // re-enables only the first level, so second-level items stay as they were.
            DataRecord dataobj = (DataRecord)((XamTextEditor)sender).DataContext;
            CustomProgrammableMenuItem eventname = (CustomProgrammableMenuItem)dataobj.DataItem;

            if (dataobj.HasChildren)
            {
                if (eventname.Display == FALSE)
                {
                    dataobj.ChildRecords[0].ChildRecords.ToList().ForEach(sm =>
                    {
                        sm.IsEnabled = false;
                        if (sm.HasChildren)
                        {
                            //Set UTIL_USR_GRPS sub menu, because it is 4th level menu because of this will be sub menu for Verify Access Bypass.
                            ((DataRecord)sm).ChildRecords[0].ChildRecords.ToList().ForEach(i => i.IsEnabled = false);
                        }
                    });
                }
                else
                {
                    dataobj.ChildRecords[0].ChildRecords.ToList().ForEach(sm => sm.IsEnabled = true);
                }
            }




        }

        // Dynamic Menu config

        private void DynamicMenuConfigBinding()
        {
            // Builds, for each top-level item, an expander holding a full-width grid of its
            // sub-items, followed by a two-column grid with one labelled sub-grid for each
            // sub-item that has its own SubMenu. Each expander is added to MenuConfigPanel.
            string gridName;
            int count = 0;
            foreach (CustomProgrammableMenuItem item in menuItem)
            {
                gridName = item.Name.ToString();
                Expander expander;
                StackPanel stack;
                XamDataGrid cCALL = new XamDataGrid();
                cCALL.Name = "grd" + item.Name.ToString();



                // mainMenu is null, so GridDesign binds item.SubMenu; isMainMenu true gives the
                // full grid width.
                GridDesign(item.SubMenu, null, cCALL, true, item.Name.ToString(), item.Display);

                // Grid Design

                MenuGridDesign(item.Name.ToString(), 1, out expander, out stack);
                // innerMenu 1 gives the wide 980 expander with only a top margin.
                stack.Children.Add(cCALL);
                var subMenuCollections = item.SubMenu.Where(m => m.SubMenu != null && m.SubMenu.Count > 0).ToList();
                Grid gridDesign = new Grid();

                if (subMenuCollections != null && subMenuCollections.Count() > 0)
                {
                    // to get Grid rown count
                    int rowRemainderCount = subMenuCollections.Count() % 2;
                    // Two blocks share each pair of rows, so the count is n/2 rounded up: 5
                    // collections give 5/2 = 2 plus remainder 1, so 3, and SubMenuGridDesign then
                    // adds 6 rows. When no sub-item has children, the grid gets no rows or columns
                    // and is still added.
                    int rowCount = subMenuCollections.Count() / 2 + rowRemainderCount;

                    SubMenuGridDesign(gridDesign, rowCount);
                }
                int rowIndex = 0, elementCount = 0, customMenuColumnPos = 0;
                isLeft = true;
                foreach (CustomProgrammableMenuItem subMenu in subMenuCollections)
                {
                    Label label = new Label();
                    label.Name = subMenu.Name.ToString();
                    label.Content = subMenu.Name.ToString();
                    label.Margin = new Thickness(0, 21, 0, 0);
                    label.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF1F1F1"));
                    label.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF1F1F1"));
                    label.FontWeight = FontWeights.Bold;

                    StackPanel subMenuStackPanel = new StackPanel { Name = subMenu.Name.ToString() };

                    XamDataGrid subMenuGrid = new XamDataGrid();
                    subMenuGrid.Name = "grid" + subMenu.Name.ToString();
                    GridDesign(subMenu.SubMenu, null, subMenuGrid, false, subMenu.Name.ToString(), subMenu.Display);

                    subMenuStackPanel.Children.Add(subMenuGrid);

                    // The column alternates with each block: left, right, left and so on.
                    customMenuColumnPos = isLeft ? 0 : 1;

                    Grid.SetColumn(label, customMenuColumnPos);
                    Grid.SetRow(label, rowIndex);

                    Grid.SetColumn(subMenuStackPanel, customMenuColumnPos);
                    Grid.SetRow(subMenuStackPanel, rowIndex + 1);

                    gridDesign.Children.Add(label);
                    gridDesign.Children.Add(subMenuStackPanel);

                    isLeft = !isLeft;
                    elementCount++;
                    // Row advances by 2 only after every second block. Trace: block 0 goes to
                    // column 0, label row 0 and grid row 1; block 1 goes to column 1 in the same
                    // rows; elementCount 2 moves rowIndex to 2, so block 2 goes to column 0, rows
                    // 2 and 3.
                    rowIndex = elementCount % 2 == 0 ? rowIndex + 2 : rowIndex;
                    gridName = gridName + "0" + subMenu.Name.ToString();
                }
                stack.Children.Add(gridDesign);
                expander.Content = stack;




                MenuConfigPanel.Children.Add(expander);
                count++;
            }

        }
        
        // GRID Design
        private void GridDesign(IEnumerable<CustomProgrammableMenuItem> menu, IEnumerable<CustomProgrammableMenuItem> mainMenu,
            XamDataGrid xamDataGrid1, bool isMainMenu, string name, string isEnable)
        {
            // Widths derive from the maximized primary screen width minus 385. For example, 1935
            // gives GridWidth 1550: a main grid 1550 wide with fields 760 wide, and a sub-grid 775
            // wide with fields 372.5 wide.
            double GridWidth = (SystemParameters.MaximizedPrimaryScreenWidth - 385);

            xamDataGrid1.GroupByAreaLocation = GroupByAreaLocation.None;
            xamDataGrid1.Name = "grd" + name;
            xamDataGrid1.Width = isMainMenu ? GridWidth : GridWidth / 2;
            xamDataGrid1.FieldLayoutSettings.AutoGenerateFields = false;
            xamDataGrid1.FieldLayoutSettings.HighlightAlternateRecords = true;
            xamDataGrid1.FieldLayoutSettings.AutoArrangeCells = AutoArrangeCells.LeftToRight;
            xamDataGrid1.FieldLayoutSettings.SupportDataErrorInfo = SupportDataErrorInfo.RecordsAndCells;
            xamDataGrid1.FieldLayoutSettings.AllowFieldMoving = AllowFieldMoving.Yes;
            xamDataGrid1.FieldSettings.AllowEdit = false;
            xamDataGrid1.FieldSettings.AutoSizeOptions = null;
            xamDataGrid1.FieldSettings.LabelClickAction = LabelClickAction.Nothing;
            xamDataGrid1.FieldSettings.Width = isMainMenu ? new FieldLength((GridWidth / 2) - 15) : new FieldLength((GridWidth / 4) - 15);
            xamDataGrid1.FieldSettings.CellHeight = 33;
            xamDataGrid1.FieldSettings.LabelPresenterStyle = FindResource("HeaderStyle") as Style;
            
            // With AutoGenerateFields off, only these two columns appear; Display sits at index 1,
            // the position the button handlers lock and unlock through Fields[1].
            var fieldLayout = new FieldLayout();

            var field = new Field();
            field.Name = "Name";
            field.Label = "Name";
            field.Settings.CellValuePresenterStyle = FindResource("NameCell") as Style;

            var field1 = new Field();
            field1.Name = "Display";
            field1.Label = "Display";
            

            fieldLayout.Fields.Add(field);
            fieldLayout.Fields.Add(field1);
            xamDataGrid1.FieldLayouts.Add(fieldLayout);
            // A non-null mainMenu takes precedence over menu as the data source.
            if (mainMenu != null)
            {
                xamDataGrid1.DataSource = mainMenu;
            }
            else
            {
                xamDataGrid1.DataSource = menu;
            }
            // The nested header and record styles are applied only when a second layout already
            // exists at this point.
            if (xamDataGrid1.FieldLayouts.Count > 1)
            {
                xamDataGrid1.FieldLayouts[1].Settings.HeaderLabelAreaStyle = FindResource("nestedheaderlayout") as Style;
                xamDataGrid1.FieldLayouts[1].Settings.DataRecordPresenterStyle = FindResource("nestedlayout") as Style;
            }
        }
        
        // to design the text block and combo box inside the expanders
        private static int DesignControlsMenuConfig(int rowID, Grid gridDesign, string menuName, string display, bool isFirst)
        {
            // Menu Name
            TextBlock textBlockObj = new TextBlock { Text = menuName };
            // Places a label in column 1 and a True/False combo in column 2 of row rowID, and
            // returns rowID + 1 so calls can be chained row by row. isFirst drops the 15 left
            // indent on both controls.
            textBlockObj.Margin = isFirst ? new Thickness(0, 0, 5, 0) : new Thickness(15, 0, 5, 0);

            // Combobox with True and False options for the labels
            ComboBox comobBoxObj = new ComboBox();
            comobBoxObj.Width = 200;
            comobBoxObj.Items.Add(TRUE);
            comobBoxObj.Items.Add(FALSE);
            comobBoxObj.Margin = isFirst ? new Thickness(0, 5, 0, 0) : new Thickness(15, 5, 0, 0);
            comobBoxObj.HorizontalAlignment = HorizontalAlignment.Left;
            // Only an exact "True" selects index 0; any other value, including null, selects
            // "False".
            comobBoxObj.SelectedIndex = display == TRUE ? 0 : 1;

            Grid.SetColumn(textBlockObj, 1);
            Grid.SetColumn(comobBoxObj, 2);
            Grid.SetRow(textBlockObj, rowID);
            Grid.SetRow(comobBoxObj, rowID);
            rowID++;

            gridDesign.Children.Add(textBlockObj);
            gridDesign.Children.Add(comobBoxObj);

            return rowID;
        }

        // Expander Design of the Custom Programmable Menu
        
        private void MenuGridDesign(string menuName, int innerMenu, out Expander expanderControl, out StackPanel newstackPanel)
        {
            // The template comes from application resources, and FindResource throws if it is
            // missing. innerMenu 1 gives a 980-wide expander with a top margin; any other value
            // gives 440 with side margins. Expander and stack panel share menuName as Name.
            ControlTemplate simpleExpanderTemplate = (ControlTemplate)Application.Current.FindResource("SimpleExpanderTemp");
            expanderControl = new Expander { Name = menuName, Header = menuName + " Expander", Tag = menuName, Template = simpleExpanderTemplate, IsExpanded = true };
            expanderControl.Margin = innerMenu == 1 ? new Thickness(0, 15, 0, 0) : new Thickness(15, 15, 15, 0);
            expanderControl.Width = innerMenu == 1 ? 980 : 440;
            newstackPanel = new StackPanel { Name = menuName };
        }

        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Returns the nearest visual ancestor of type T, never the child itself, and null once
            // the root is passed without a match.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            if (parentObject == null) return null;

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return FindParent<T>(parentObject);
            }
        }
        // Goes thought the visual tree to find all the child controls of the passed control.
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Lazy, depth-first walk: each match is yielded before its own descendants, so nested
            // matches are returned too. Null input yields nothing, and the tree is read only while
            // the result is enumerated.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
        
        // Grid Design of the sub menu
        private void SubMenuGridDesign(Grid menuGrid, int gridRowCount)
        {
            // Grid - 2 column design
            ColumnDefinition column1 = new ColumnDefinition();
            ColumnDefinition column2 = new ColumnDefinition();

            // The two 490 columns add up to the 980 width MenuGridDesign gives an outer expander.
            column1.Width = new GridLength(490);
            column2.Width = new GridLength(490);

            menuGrid.ColumnDefinitions.Add(column1);
            menuGrid.ColumnDefinitions.Add(column2);

            for (int rowValue = 0; rowValue < gridRowCount; rowValue++)
            {
                // Each count adds a 50-high label row followed by a star-sized row for the
                // sub-grid, matching the two-rows-per-pair layout in DynamicMenuConfigBinding.
                RowDefinition rowLabel = new RowDefinition();
                rowLabel.Height = new GridLength(50);

                menuGrid.RowDefinitions.Add(rowLabel);

                RowDefinition rowtxt = new RowDefinition();

                menuGrid.RowDefinitions.Add(rowtxt);
            }
        }

        #endregion

        private void CustomProgrammableMenuView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The 15 and 30 offsets leave room for margins: ActualWidth 1015 gives 1000 for the
            // expander, (1000 - 30) / 2 = 485 for columns, then 455 and 425 for the nested levels.
            ExpanderWidth = this.ActualWidth - 15;
            //by approximating: this gives us a default column width of... only have 1 column..regardless of whether is main or inner or innermost
            ColumnWidth = ((ExpanderWidth-30) / 2);
            NestedColumnWidth = ColumnWidth - 30;
            InnerNestedColumnWidth = NestedColumnWidth - 30;


            // Only the scan and utility grids pass true, so only they get their third layout
            // sized; Loaded also reaches two levels down in those grids.
            SetDataGridWidth(grdFullCall, CallExpander, false);
            SetDataGridWidth(grdFullScan, ScanExpander, true);
            SetDataGridWidth(grdFullSecurity, SecurityExpander, false);
            SetDataGridWidth(grdFullMessage, MessageExpander, false);
            SetDataGridWidth(grdFullUtility, UtilityExpander, true);
            SetDataGridWidth(grdFullZone, ZoneExpander, false);
            SetDataGridWidth(grdCustomCALL, CallCustomExpander, false);
            SetDataGridWidth(grdCustomSCAN, ScanCustomExpander, true);
            SetDataGridWidth(grdCustomSECURITY, SecurityCustomExpander, false);
            SetDataGridWidth(grdCustomMESSAGE, MessageCustomExpander, false);
            SetDataGridWidth(grdCustomUTILITY, UtilityCustomExpander, true);
            SetDataGridWidth(grdCustomZONE, ZoneCustomExpander, false);
            SetDataGridWidth(grdRestrictedCall, CallRestrictedExpander, false);
            SetDataGridWidth(grdRestrictedScan, ScanRestrictedExpander, true);
            SetDataGridWidth(grdRestrictedSecurity, SecurityRestrictedExpander, false);
            SetDataGridWidth(grdRestrictedMessage, MessageRestrictedExpander, false);
            SetDataGridWidth(grdRestrictedUtility, UtilityRestrictedExpander, true);
            SetDataGridWidth(grdRestrictedZone, ZoneRestrictedExpander, false);
        }

    }
}
