using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using RPM2_ViewModel;
using RPM2_View.Properties;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for RadioTypesAndBandSplits.xaml
    /// </summary>
    public partial class RadioTypesAndBandSplits : UserControl
    {
        public RadioTypesAndBandSplits()
        {
            InitializeComponent();
        }

        #region Methods
        // this method gets the RadioTypes - Band Split combinations to be displayed in the grid on opening the System Settings Pane
        private void RadioTypesAndBandSplitsLoad()
        {
            ObservableCollection<RadioTypesAndBandSplitsViewModel> radioTypeBandSplitDetails = new ObservableCollection<RadioTypesAndBandSplitsViewModel>();
           
            // The settings lists run in parallel by index, so DefaultBandSplits needs at least as
            // many entries as DefaultRadioTypes or this line throws.
            for (int i = 0; i < Settings.Default.DefaultRadioTypes.Count; i++)
            {
                RadioTypesAndBandSplitsViewModel radioDeleteTypeBandSplitDetails = new RadioTypesAndBandSplitsViewModel(Settings.Default.DefaultRadioTypes[i].ToString(), Settings.Default.DefaultBandSplits[i].ToString());
                radioTypeBandSplitDetails.Add(radioDeleteTypeBandSplitDetails);
            }
            if (radioTypeBandSplitDetails != null)
            {
                this.grdRadioTypeBandSplitDetails.ItemsSource = radioTypeBandSplitDetails;
            }

            if ((this.grdRadioTypeBandSplitDetails.Items.Count > 0) && (this.grdRadioTypeBandSplitDetails.Columns.Count >= 2))
            {
                this.grdRadioTypeBandSplitDetails.Columns[1].Width = 130;
                this.grdRadioTypeBandSplitDetails.Columns[2].Width = 240;
                this.grdRadioTypeBandSplitDetails.Columns[0].DisplayIndex = 2;
            }
       }
        #endregion
        #region Event Handers

        // On the user clicking the delete icon on the grid row corresponding to the DefaultRadioTypes and DefaultBandSplits
        private void DeleteButtonIcon_Click(object sender, RoutedEventArgs e)
        {
            RadioTypesAndBandSplitsViewModel radioView = this.grdRadioTypeBandSplitDetails.SelectedItem as RadioTypesAndBandSplitsViewModel;
            if (radioView == null)
            {
                return;
            }

            for (int i = 0; i < Settings.Default.DefaultRadioTypes.Count; i++)
            {
                // A row matches its settings index on both radio type and band split, so duplicate
                // pairs all match.
                if (Settings.Default.DefaultRadioTypes[i].ToString().Equals(radioView.RadioType.ToString()) && Settings.Default.DefaultBandSplits[i].ToString().Equals(radioView.BandSplit.ToString()))
                {
                    Settings.Default.DefaultRadioTypes.RemoveAt(i); // remove the identified row of radio type and band split from the settings properties
                    Settings.Default.DefaultRadioID.RemoveAt(i);    // remove the corresponding single dispatch TNIS acquired when adding the row
                    Settings.Default.DefaultBandSplits.RemoveAt(i);
                    i--;
                }
            }
            // Clears the binding before reloading, so the grid rebuilds from the settings lists.
            this.grdRadioTypeBandSplitDetails.ItemsSource = null;

            RadioTypesAndBandSplitsLoad(); // call method to refresh the grid
        }
        #endregion

        private void RadioTypesAndBandSplits_Loaded(object sender, RoutedEventArgs e)
        {
            RadioTypesAndBandSplitsLoad();
        }

    }
}
