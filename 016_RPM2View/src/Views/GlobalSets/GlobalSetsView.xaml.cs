/*
 * Code-behind for the global sets screen: the constructor trims the shared grid's toolbar and
 * columns and sends link clicks to the view model, and Loaded fetches that view model, hands it
 * the configured global sets folder and subscribes to its deactivation. A pick in either set-type
 * combo raises MoreComboBoX, whose handler asks the view model to add a set of that type, and the
 * combo's earlier selection is then put back. On deactivation, Closing unsubscribes, deactivates
 * the view model and drops the DataContext.
 */
#region Using directives

using System;
using RPM2_ViewModel;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using static RPM2_View.Properties.Settings;
using RPM2_View.Properties;

#endregion

namespace RPM2_View.Views.GlobalSets
{
    public partial class GlobalSetsView
    {
        #region Private Member(s)
        /// <summary>
        /// Cached on the first Loaded, so later Loaded events reuse the same view model.
        /// </summary>
        GlobalSetsViewModel vm;
        /// <summary>
        /// True when the next SelectionChanged comes from the user; false while a handler is
        /// putting the combo's previous selection back.
        /// </summary>
        private bool handleSelection = true;

        #endregion

        #region Constructor(s)

        public GlobalSetsView()
        {
            InitializeComponent();

            GlobalSetsGrid.BrowseButtonVisibility = Visibility.Collapsed;
            GlobalSetsGrid.BtnExport.Visibility = Visibility.Collapsed;
            GlobalSetsGrid.HyperLinkColumnIndex = new []{1};
            // Hides the first field of the grid's first field layout.
            GlobalSetsGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Collapsed;
            GlobalSetsGrid.SetMultipleSort(3);
            Loaded += GlobalSetsView_Loaded;
            GlobalSetsGrid.HyperlinkClick += GlobalSetsGrid_HyperlinkClick;
            // A pick in the set-type combos adds a global set of the type the item's Tag names.
            MoreComboBoX += (sender, e) =>
            {
                // Only the first added item counts; its Tag text must name an RPMDataType member
                // for Enum.Parse, and an item without a Tag adds nothing.
                ComboBoxItem item = e.AddedItems.Count > 0 ? e.AddedItems[0] as ComboBoxItem : null;
                if (item != null && item.Tag != null)
                    (DataContext as GlobalSetsViewModel)?.AddGlobalSet((RPMDataType)Enum.Parse(typeof(RPMDataType), item.Tag.ToString()));
            };
        }

        /// <summary>
        /// A double-click on a set's link opens that set: the grid has put the row's set in
        /// its HyperLinkSelectedObject.
        /// </summary>
        private void GlobalSetsGrid_HyperlinkClick(object sender, MouseButtonEventArgs e)
        {
            (ViewModelLocator.LocateForView(this) as GlobalSetsViewModel)?.HyperLinkClick(GlobalSetsGrid.HyperLinkSelectedObject);
        }

        /// <summary>Create opens the set-type combo beside it, whose pick adds the set.</summary>
        private void CreateSet_Click(object sender, RoutedEventArgs e)
        {
            (sender == CreateNoSet ? SetViewCombo : SetViewCombo1).IsDropDownOpen = true;
        }
        #endregion

        #region Event(s)

        private void GlobalSetsView_Loaded(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = (GlobalSetsViewModel)ViewModelLocator.LocateForView(this);
            }

            // The folder is read from the application settings on each load.
            vm.GlobalSetsDir = RPM2_View.Properties.Settings.Default.GlobalSetsDir;
            vm.AttemptingDeactivation += Closing;

        }

        public event SelectionChangedEventHandler MoreComboBoX;
       
        private void SetViewCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (handleSelection)
            {
                // The sender passed on is the selected item's text; the constructor's handler
                // ignores it and reads the ComboBoxItem from e.
                if(MoreComboBoX!=null)
                MoreComboBoX(SetViewCombo.SelectedItem.ToString(), e);
                ComboBox cmb = (ComboBox)sender;

                // Cleared before the reset because setting SelectedItem raises this handler again
                // at once, and that nested call only sets the flag back to true. Example: picking
                // B over A adds B's set, restores A, and the nested call rearms the flag.
                handleSelection = false;
                if (e.RemovedItems.Count > 0)
                {
                    cmb.SelectedItem = e.RemovedItems[0];
                }
                else
                {
                    cmb.SelectedItem = null;
                }
            }
            else
            {
                handleSelection = true;
            }
        }

        /// <summary>
        /// Same pick-then-restore handling as SetViewCombo_SelectionChanged, for the second
        /// set-type combo.
        /// </summary>
        private void SetViewCombo1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (handleSelection)
            {
                if (MoreComboBoX != null)
                    MoreComboBoX(SetViewCombo1.SelectedItem.ToString(), e);
                ComboBox cmb = (ComboBox)sender;

                handleSelection = false;
                if (e.RemovedItems.Count > 0)
                {
                    cmb.SelectedItem = e.RemovedItems[0];
                }
                else
                {
                    cmb.SelectedItem = null;
                }
            }
            else
            {
                handleSelection = true;
            }
        }
        /// <summary>
        /// Responsible to close child screen / dialog
        /// </summary>
        /// <param name="sender">Instances of the class which calls the event</param>
        /// <param name="e">has data related to the event</param>
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Unsubscribing first stops a later deactivation of the same view model from
                    // running this cleanup again.
                    vm.AttemptingDeactivation -= Closing;
                    vm.ViewModelDeactivate();

                    // Clearing DataContext detaches the view's bindings from the deactivated view
                    // model.
                    DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors during cleanup are logged with their message and stack trace and are not
                // rethrown.
                Logger.Error(RPM2_Utilities.Logger.ScreenType.GlobalSetScreen, "Global Sets View", new object[] { ex.Message.ToString(), ex.StackTrace.ToString() });
            }
        }
        #endregion
    }
}
