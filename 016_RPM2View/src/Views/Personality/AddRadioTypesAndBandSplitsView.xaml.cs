/*
 * Code-behind for a dialog where the user picks a radio type in one list and a band split in
 * another, then passes both to the view model's AddRadios. At construction, and again on each
 * radio type selection change, the selected radio type is scrolled into view. A selection change
 * also preselects the first enabled band split of that type. On the current personality's global
 * page, a running import hides Cancel and disables close, and the title switches to a band split
 * prompt when adding is not enabled. Closing is refused until the view model holds a selected
 * radio/band split pair or reports radios already added.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_ModelHelper;
using System.Windows;
using System.Windows.Controls;
using static RPM2_Utilities.Translator;

namespace RPM2_View.Views.Personality
{
    public partial class AddRadioTypesAndBandSplitsView
    {
        public AddRadioTypesAndBandSplitsView()
        {
            try
            {
                InitializeComponent();
                // With no current personality view model the scroll happens unconditionally;
                // otherwise only on the global page.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                    {
                        // During an import the close button is disabled and Cancel hidden, leaving
                        // the other buttons and the Closing check to end the dialog.
                        if (ImportViewModel.ImportInitiated == true)
                        {
                            EnabledCloseButton = false;
                            btnCancel.Visibility = Visibility.Hidden;
                        }

                        if (RadioTypesList.Items.Count > 0)
                        {
                            RadioTypesList.ScrollIntoView(RadioTypesList.Items[RadioTypesList.SelectedIndex]);
                        }
                    }
                }
                else
                {
                    if (RadioTypesList.Items.Count > 0)
                    {
                        RadioTypesList.ScrollIntoView(RadioTypesList.Items[RadioTypesList.SelectedIndex]);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles Close Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Add and OK hand the radio type and band split selected in the two lists to AddRadios.
        /// </summary>
        public void AddClick(object sender, RoutedEventArgs e)
        {
            ((AddRadioTypesAndBandSplitsViewModel)ViewModelLocator.LocateForView(this)).AddRadios(RadioTypesList.SelectedItem, BandSplitsList.SelectedItem);
        }

        /// <summary>
        /// Handles RadioType List box Selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RadioTypeListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The cast requires ItemsSource to be an ObservableCollection of
                // RadioBandSplitDefinitionViewModel; the band splits of the selected radio type
                // are copied out.
                ObservableCollection<RadioFrequency> tempRadioFrequencyCollecction = new ObservableCollection<RadioFrequency>(((ObservableCollection<RadioBandSplitDefinitionViewModel>)RadioTypesList.ItemsSource)[RadioTypesList.SelectedIndex].RadioFrequencyList.Cast<RadioFrequency>());
                // Ends at the index of the first enabled entry. For example, [disabled, disabled,
                // enabled] runs -1, 0, 1, 2 and stops at 2. With none enabled it ends at the last
                // index, and an empty list leaves -1, which clears the band split selection.
                int SelectedIndex = -1;
                foreach (RadioFrequency RadioFrequency in tempRadioFrequencyCollecction)
                {
                    if (RadioFrequency.IsEnabled)
                    {
                        SelectedIndex = SelectedIndex + 1;
                        break;
                    }
                    else
                    {
                        SelectedIndex = SelectedIndex + 1;
                    }
                }
                // The selection is made by position, so it lines up with RadioFrequencyList's
                // order.
                BandSplitsList.SelectedIndex = SelectedIndex;

                RadioTypesList.ScrollIntoView(RadioTypesList.Items[RadioTypesList.SelectedIndex]);

                var view = (AddRadioTypesAndBandSplitsViewModel)ViewModelLocator.LocateForView(this);

                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                    {
                        // The title changes only on the global page, and only while the view model
                        // reports the add button as disabled.
                        if (!view.IsEnableAddRadioButton)
                        {
                            this.Title = Translate.Translate("SELECTBANDSPLIT").ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles Closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMCustomWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var view = (AddRadioTypesAndBandSplitsViewModel)ViewModelLocator.LocateForView(this);
            // The dialog stays open while no pair is selected and no radios were added earlier.
            // Either condition alone lets it close.
            if (view.SelectedRadiosBandSplitsCollection.Count == 0 && view.HasAlreadyRadiosAdded == false)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }
    }
}
