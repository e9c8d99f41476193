using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for OverrideView.xaml
    /// </summary>
    public partial class OverrideView : UserControl
    {
        OverrideViewModel _overrideVm;
        public OverrideView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(OverrideView_Loaded);
        }

        /// <summary>
        /// Runs each time the control is loaded. It subscribes to the data context's property
        /// changes, then opens every group whose check returns true. Groups are only ever opened
        /// here, never collapsed, so a group the technician closed stays closed until a check fires
        /// again.
        /// </summary>
        void OverrideView_Loaded(object sender, RoutedEventArgs e)
        {
            // A data context that does not raise PropertyChanged is skipped. Groups then open only
            // at load and do not react to later edits.
            INotifyPropertyChanged inpcObject = this.DataContext as INotifyPropertyChanged;
            if (inpcObject != null)
            {
                // This subscription is added on every Loaded event with no matching removal. If
                // the control is loaded again against the same data context, each change runs the
                // handler once per subscription.
                inpcObject.PropertyChanged += new PropertyChangedEventHandler(this_PropertyChanged);
            }
            // The view model comes from the Caliburn.Micro locator, not from DataContext. The two
            // lookups are expected to yield the same OverrideViewModel.
            var vm = (OverrideViewModel)ViewModelLocator.LocateForView(this);
            if (vm != null)
            {
                // One P25 conventional group covers both the MDC ID and the unit ID. A true result
                // from either check opens it.
                if (vm.ValidateP25ConvMDCID(vm) || vm.ValidateP25ConvUnitID(vm))
                {
                    expdrP25Conv.IsExpanded = true;
                }
                if (vm.ValidateConvMDCID(vm))
                {
                    expdrConvMcdId.IsExpanded = true;
                }
                if (vm.ValidateBeOnHomeUnitID(vm))
                {
                    expdrBeOn.IsExpanded = true;
                }
                if (vm.ValidateP25TrunkUnitID(vm))
                {
                    expdrP25Trunk.IsExpanded = true;
                }

                // The miscellaneous options group is always opened, with no check, so it is
                // visible on every load.
                expdrMiscOptions.IsExpanded = true;
                if (vm.ValidateEdacsLID(vm))
                {
                    expdrEdacsLID.IsExpanded = true;
                }
                if (vm.ValidateEdacsIpLID(vm))
                {
                    expdrEdacsIpLID.IsExpanded = true;
                }

                if (vm.ValidateMiscRSI(vm))
                {
                    expdrIndividualRSIOptions.IsExpanded = true;
                }

            }
            // Enter-key handlers rely on this field and skip work while it is null, so Enter does
            // nothing in any identifier box until this screen has loaded once.
            _overrideVm = (OverrideViewModel)ViewModelLocator.LocateForView(this);
        }


        /// <summary>
        /// Repeats the load-time checks after any property change on the data context, so a group
        /// opens as soon as one of its entries turns invalid. The property name is not inspected,
        /// so every change re-runs all checks.
        /// </summary>
        void this_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = (OverrideViewModel)ViewModelLocator.LocateForView(this);

            if (vm != null)
            {
                if (vm.ValidateP25ConvMDCID(vm) || vm.ValidateP25ConvUnitID(vm))
                {
                    expdrP25Conv.IsExpanded = true;
                }
                if (vm.ValidateConvMDCID(vm))
                {
                    expdrConvMcdId.IsExpanded = true;
                }
                if (vm.ValidateP25TrunkUnitID(vm))
                {
                    expdrP25Trunk.IsExpanded = true;
                }
                if (vm.ValidateBeOnHomeUnitID(vm))
                {
                    expdrBeOn.IsExpanded = true;
                }
                if (vm.ValidateEdacsLID(vm))
                {
                    expdrEdacsLID.IsExpanded = true;
                }
                if (vm.ValidateEdacsIpLID(vm))
                {
                    expdrEdacsIpLID.IsExpanded = true;
                }
                if (vm.ValidateMiscRSI(vm))
                {
                    expdrIndividualRSIOptions.IsExpanded = true;
                }
                // As at load, the miscellaneous group is reopened on every change even if the
                // technician collapsed it.
                expdrMiscOptions.IsExpanded = true;
            }
        }

        #region Event Handlers

        //cancel Button Event
        public void CancelClick(object sender, RoutedEventArgs e)
        {
            // An exception from the cast or from the view model is swallowed here and in the back
            // handler. The click then has no visible effect instead of ending the program.
            try
            {
                // The sender must be a Button whose DataContext is an OverrideViewModel. Another
                // sender makes "as" yield null and throws, and another context type throws on the
                // cast.
                OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
                if (vm != null)
                {
                    vm.ClickCancel(vm);
                }

            }
            catch (Exception)
            {
            }
        }

        //back Button Event
        public void btnClickBack(object sender, RoutedEventArgs e)
        {
            try
            {
                OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
                if (vm != null)
                {
                    vm.ClickBack(vm);
                }

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Shared by the identifier boxes. Marking Space as handled stops it before the text box
        /// inserts it, so no identifier can be typed with a space.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// This is the event which handles pressing enter key in P25 Conv Unit ID text box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_P25ConvSysUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is consumed so it does not also reach a default button or other handlers. The
            // value in the box is then applied to all systems, the same as the matching Apply
            // button.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.P25ConvUnitIdApplyToAll(_overrideVm);
                }
            }

        }
        /// <summary>
        /// This is to handle the event when pressed enter key inside the edacs lid textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_EdacsLidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.EdacsLIDApplyToAll(_overrideVm);
                }
            }
        }

        /// <summary>
        /// Enter in the EDACS IP LID box applies that value to every system and is consumed so it
        /// goes no further.
        /// </summary>
        private void txt_EdacsIpLidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.EdacsIpLIDApplyToAll(_overrideVm);
                }
            }
        }
        /// <summary>
        /// This is to handle the event when pressed enter key inside the P25 trk lid textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_P25TrnkUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.P25TrunkUnitIdApplyToAll(_overrideVm);
                }
            }
        }
        /// <summary>
        /// This is to handle the event when pressed enter key inside the Beon Unitid lid textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_BeonUnitIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.BeOnHomeUnitIdApplyToAll(_overrideVm);
                }
            }
        }
        /// <summary>
        /// This is to handle the event when pressed enter key inside the Conv mdcid lid textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_ConvMdcIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm != null)
                {
                    _overrideVm.ConvMDCIDApplyToAll(_overrideVm);
                }
            }
        }
        /// <summary>
        /// This is to handle the event when pressed enter key inside the P25 Conv lid textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_P25ConvMdcIDKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm != null)
                {
                    _overrideVm.P25ConvMDCIDApplyToAll(_overrideVm);
                }
            }
        }

        /// <summary>
        /// This is to handle the event when pressed enter key inside the Individual RSI textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_IndivRSIKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (_overrideVm!=null)
                {
                    _overrideVm.IndivRSIApplyToAll(_overrideVm);
                }
            }
        }


        //This Event to hanndel the apply to all increment operation
        private void btnallInc(object sender, RoutedEventArgs e)
        {
            // The click handlers below share one shape: they take the view model from the clicked
            // button and pass it to itself as the argument. Unlike the cancel and back handlers,
            // they have no try/catch, so a non-Button sender or a different DataContext type
            // throws to the caller.
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Steps every group up at once, not only one group.
                vm.AllIncrement(vm);
            }
        }

        //This Event  is to handel t he apply to all decrement operation
        private void btnallDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Steps every group down at once.
                vm.AllDecrement(vm);
            }
        }

        /// <summary>
        /// Applies the Be On home unit ID to every system. The Enter key in that box does the same.
        /// </summary>
        private void btnApplyBeOnHomeUnitId_Click(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.BeOnHomeUnitIdApplyToAll(vm);
            }
        }

        //Be On Up
        private void btnbeonInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Steps only the Be On home unit ID.
                vm.BeOnIncrement(vm);
            }
        }
        //Be on down
        private void btnbeonDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.BeOnDecrement(vm);
            }
        }

        //Be _on Clear
        private void btnBeonClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Clears only the Be On home unit ID.
                vm.BeOnClear(vm);
            }
        }


        /// <summary>
        /// Apply button click event,this is used for applying entered MDCID for all systems
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyMDCID_Click(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm!=null)
            {
                // Applies the conventional MDC ID to every system. The Enter key in that box does
                // the same.
                vm.ConvMDCIDApplyToAll(vm);
            }
        }
        //Mdc ID Clear
        private void btnMDCClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Clears only the conventional MDC ID group.
                vm.ConvClear(vm);
            }
        }

        //Mdc ID Up
        private void btnMDCInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.ConvIncrement(vm);
            }
        }
        //Mdc ID Down
        private void btnMDCDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.ConvDecrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the cleat functionality of Edacs LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdacsLIDClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsLIDClear(vm);
            }
        }

        /// <summary>
        /// This is to implement the Applt to all functionality of Edacs LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEDACSApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm!=null)
            {
                // Applies the EDACS LID to every system. The Enter key in that box does the same.
                vm.EdacsLIDApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the LID Up Onclick functionality of Edacs LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLIDInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsIncrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Lid Down Onclick functionality of Edacs LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLIDDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsDecrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the cleat functionality of Edacs IP LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdacsIPLIDClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsIpLIDClear(vm);
            }
        }

        /// <summary>
        /// This is to implement the Applt to all functionality of Edacs IP LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEDACSIPApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Applies the EDACS IP LID to every system. The Enter key in that box does the
                // same.
                vm.EdacsIpLIDApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the LID Up Onclick functionality of EDACS IP LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLIDIPInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsIpIncrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Lid Down Onclick functionality of EDACS IP LID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLIDIPDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.EdacsIpDecrement(vm);
            }
        }


        /// <summary>
        /// This is to implement the cleat functionality of P25 Conv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25ConvClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.P25ConvClear(vm);
            }
        }

        /// <summary>
        /// This is to implement the Apply to all functionality of P25 Conv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25ConvApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Applies the P25 conventional unit ID to every system. The Enter key in that box
                // does the same.
                vm.P25ConvUnitIdApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the Up Onclick functionality of P25 Conv Unit ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25ConvInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm!=null)
            {
                vm.P25ConvIncrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Down Onclick functionality of P25 Conv Unit ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25ConvDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm!=null)
            {
                vm.P25ConvDecrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Apply to all functionality of  P25 Conv MDCID Unit ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25ConvMDCIDApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Applies the P25 conventional MDC ID to every system. The Enter key in that box
                // does the same.
                vm.P25ConvMDCIDApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the cleat functionality of P25 Trunk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25TrunkClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.P25TrunkClear(vm);
            }
        }

        /// <summary>
        /// This is to implement the Apply to all functionality of P25 Trunk unit id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25TrkUnitApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Applies the P25 trunk unit ID to every system. The Enter key in that box does
                // the same.
                vm.P25TrunkUnitIdApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the Up Onclick functionality of P25 Trunk Unit ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25TrkUnitInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.P25TrunkIncrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Down Onclick functionality of P25 Trunk Unit ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnP25TrkUnitDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.P25TrunkDecrement(vm);
            }
        }


        /// <summary>
        /// This is to implement the cleat functionality of Individual RSI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndivRSIClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.IndivRSIClear(vm);
            }
        }

        /// <summary>
        /// This is to implement the Apply to all functionality of Individual RSI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndivRSIApplytoAll(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                // Applies the individual RSI to every system. The Enter key in that box does the
                // same.
                vm.IndivRSIApplyToAll(vm);
            }
        }

        /// <summary>
        /// This is to implement the Up Onclick functionality of Individual RSI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndivRSIInc(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm!=null)
            {
                vm.IndivRSIIncrement(vm);
            }
        }

        /// <summary>
        /// This is to implement the Down Onclick functionality of Individual RSI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndivRSIDec(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.IndivRSIDecrement(vm);
            }
        }

        /// <summary>
        /// Clears the miscellaneous options group. Like the other click handlers, it needs a Button
        /// sender whose DataContext is an OverrideViewModel.
        /// </summary>
        private void btnMiscClear(object sender, RoutedEventArgs e)
        {
            OverrideViewModel vm = (OverrideViewModel)(sender as Button).DataContext;
            if (vm != null)
            {
                vm.MiscClear(vm);
            }
            }
       #endregion
    }
}
