/*
 * Connects the tone-encode options screen to its view model, found through Caliburn Micro's
 * ViewModelLocator when the control loads. On load it subscribes to the view model's deactivation
 * event, refreshes the count binding, trims the frequency list in one 5/1 encode case, and scrolls
 * and focuses the view. Encode-type combo changes go through the selected sequence's
 * OnEncodeTypeChanging check, and a rejected change is rolled back. Closing undoes the
 * subscription, deactivates the view model and clears the DataContext.
 */
using Infragistics.Windows.DataPresenter;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ToneEncodeView.xaml
    /// </summary>
    public partial class ToneEncodeView : UserControl
    {
        /// <summary>
        /// Guards the combo handler against re-entry: it is false only while a rejected selection
        /// is being written back, so the SelectionChanged that this raises is ignored.
        /// </summary>
        private bool handleSelection = true;
        ToneEncodeViewModel ToneEncodeVM;

        public ToneEncodeView()
        {
            InitializeComponent();
            // Hides the grid's first field and its duplicate button, so the frequency grid shows
            // neither.
            this.rpmGridToneEncodeFrequencySetting.FieldCollection[0].Visibility = Visibility.Collapsed;
            this.rpmGridToneEncodeFrequencySetting.BtnDuplicate.Visibility = Visibility.Collapsed;
            this.Loaded +=new RoutedEventHandler(ToneEncodeView_Loaded);
        }

        void ToneEncodeView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is looked up on Loaded rather than in the constructor, so
            // ToneEncodeVM stays null until the control has loaded.
            ToneEncodeVM = (ToneEncodeViewModel)ViewModelLocator.LocateForView(this);

            if (ToneEncodeVM != null)
            {
                ToneEncodeVM.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
                // Raises a change notice for IsCreateReachedCount so its bindings re-read the
                // value for the sequence now shown.
                ToneEncodeVM.NotifyOfPropertyChange("IsCreateReachedCount");

                //Handling 1050hz issue for 5/1 encode tone type.
                if (ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList != null && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.SelectedToneEncodeType.ToString() == "5/1 ENCODE"
                    && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count > 1)
                {
                    if (ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList[0].ToneFrequency.ToString() == "1050.00")
                    {
                        ToneFrequencySetting Tfs = ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList[0];
                        ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Clear();
                        ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Add(Tfs);
                    }
                }
                toneEncodeOptionsViewScroll.ScrollToTop();

                RPMFocusManager.SetFocus();
            }
        }

        /// <summary>
        /// Ends the edit mode for any open cell when the context menu is opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.rpmGridToneEncodeFrequencySetting.xamDataGrid1.ActiveCell != null)
            {
                this.rpmGridToneEncodeFrequencySetting.xamDataGrid1.ActiveCell.EndEditMode();
            }
        }

        //Event Handler to handle the selection Changed event of Encode type when the another
        //tone sequence is opened.
        private void cmboEncodeType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only when one item replaces another, which skips a first selection that has no
            // previous item.
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
            {
                if (ToneEncodeVM != null && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList != null
                    && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.ToneFrequencyList.Count > 0)
                {
                    if (handleSelection)
                    {
                        if (ToneEncodeVM.SelectedToneSequence.OnEncodeTypeChanging())
                        {
                            ToneEncodeVM.SelectedToneSequence.ToneEncodeType = cmboEncodeType.SelectedValue as EncodeType;
                            ToneEncodeVM.RaiseIsCreateReachedCount();
                        }
                        else
                        {
                            ComboBox value = (ComboBox)sender;
                            handleSelection = false;
                            value.SelectedItem = e.RemovedItems[0];
                        }
                    }
                    handleSelection = true;
                }
                else
                {
                    // With no frequency entries there is nothing to lose, so the new encode type
                    // is applied without asking.
                    ToneEncodeVM.SelectedToneSequence.ToneEncodeType = cmboEncodeType.SelectedValue as EncodeType;
                    ToneEncodeVM.RaiseIsCreateReachedCount();
                }

            }
        }

        private void cmboEncodeType_DropDownClosed(object sender, EventArgs e)
        {

            // Closing the drop-down clears any selected frequencies, but only when every link from
            // sequence to selection is non-null and the selection is not empty.
            if (ToneEncodeVM.SelectedToneSequence != null && ToneEncodeVM.SelectedToneSequence.ToneEncodeType != null && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.SelectedToneFrequency != null
                && ToneEncodeVM.SelectedToneSequence.ToneEncodeType.SelectedToneFrequency.Count > 0)
            {
                ToneEncodeVM.SelectedToneSequence.ToneEncodeType.SelectedToneFrequency.Clear();
            }
        }

        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (ToneEncodeVM != null)
                {
                    // A new delegate for the same method and target is equal to the subscribed
                    // one, so removing it detaches the handler added on load.
                    ToneEncodeVM.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                    ToneEncodeVM.ViewModelDeactivate();
                }
                // Clearing the DataContext drops the view's bindings to the view model.
                this.DataContext = null;
            }
            catch (Exception ex)
            {
                // A failure during close is logged with its message and stack trace instead of
                // being thrown.
                Logger.Error(Logger.ScreenType.UserView, "Tone Encode View View",
                    new string[] { ex.Message.ToString(), ex.StackTrace.ToString() });
                
            }
        }
    }
}
