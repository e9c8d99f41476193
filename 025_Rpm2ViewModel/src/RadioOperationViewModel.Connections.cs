using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public partial class RadioOperationViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Initializes the connections of the type in sender: they are read and shown, then the
        /// personalities are read from them and bound.
        /// </summary>
        public void InitConnections(object sender)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "InitConnections(Object^ sender)");
                ReadConnections(sender);
                BindConnections(string.Empty);
                ReadPersonalityInfoFromRadio();
                BindPersonalities();
                Logger.TraceExitMethod(Logger.ScreenType.Frame, "RadioOperationViewModel", "InitConnections(Object^ sender)");
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName + ". Parameters-> sender: " + sender, ex, String.Empty);
                throw;
            }
        }

        /// <summary>
        /// Shows the read connections whose name, friendly name or radio type contains searchString
        /// (all of them when it is empty).
        /// </summary>
        public void BindConnections(string searchString)
        {
            _filteredConnectionList = new ObservableCollection<RadioConnection>();
            if (_connectionList != null)
            {
                foreach (RadioConnection rc in _connectionList)
                {
                    if (string.IsNullOrEmpty(searchString) || new[] { rc.ConnectionName, rc.FriendlyName, rc.RadioType }.Any(s => s != null && s.IndexOf(searchString, StringComparison.CurrentCultureIgnoreCase) >= 0))
                        _filteredConnectionList.Add(rc);
                }
            }
            NotifyOfPropertyChange(() => FilteredConnectionList);
            NotifyOfPropertyChange(() => ConnectionCount);
        }

        /// <summary>
        /// A radio's mission plan list changed (sender is its serial number): while that connection
        /// type is shown, the personalities are read again on the UI thread.
        /// </summary>
        public void MissionPlanListChanged(object sender, object radioType)
        {
            if (SelectedRadioType == (RadioConnType)radioType)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ReadPersonalityInfoFromRadio();
                    BindPersonalities();
                    NotifyOfPropertyChange(() => PersonalityList);
                }));
            }
        }

        /// <summary>
        /// A Wi-Fi radio's busy state changed: every listed connection with its serial number takes it.
        /// </summary>
        public void RadioStateChanged(string radioSerialNumber)
        {
            Connection radioConnection = ConnectionManager.GetConnectionManager()[radioSerialNumber, RadioConnType.WIFI];
            if (radioConnection != null && _connectionList != null)
            {
                foreach (RadioConnection item in _connectionList)
                {
                    if (item.ConnectionName == radioConnection.RadioSerialNumber)
                        item.IsBusy = radioConnection.IsBusy;
                }
            }
            NotifyOfPropertyChange(() => FilteredConnectionList);
        }

        /// <summary>
        /// Callback when a voice annunciation action on the radio failed: the temp folder is
        /// cleared and the view is initialised again on the UI thread.
        /// </summary>
        private void VAM_RadioActionFailed(object sender, object radioType)
        {
            if (!string.IsNullOrEmpty(_tempFolder))
            {
                CommonUtils.DeleteFolderWithFiles(_tempFolder);
            }
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<bool>(InitVA), true);
        }

        /// <summary>
        /// Turns the config file extracted from the radio into a VAC file at the same path: its
        /// index map (index -> audio file name) lists the clips, whose data are the audio files
        /// extracted beside it.
        /// </summary>
        internal static void PrepareAudioConfigFile(string configFile, Dictionary<string, string> fileList)
        {
            string dir = Path.GetDirectoryName(configFile);
            ObservableCollection<VoiceDataProgramInfo> audioFiles = new ObservableCollection<VoiceDataProgramInfo>();
            foreach (KeyValuePair<string, string> file in fileList)
            {
                audioFiles.Add(new VoiceDataProgramInfo { Index = Convert.ToInt32(file.Key), Name = file.Value, IlbcSourceFilePath = dir });
            }
            new VACViewModel(Path.GetFileName(configFile), configFile).GenerateConfigFile(Path.GetFileName(configFile), configFile, audioFiles, dir, false);
        }

        protected void raise_RadioScreenUpdated(RadioViewEnum radioViewEnum)
        {
            RadioScreenUpdateDelegate event_ = this.RadioScreenUpdated;
            if (event_ != null)
            {
                event_(radioViewEnum);
            }
        }

        /// <summary>
        /// Checks the frequencies of the one personality selected to write (grouped in its
        /// FreqBands) against the bands the radio reports: tooltip lines "NAME = low-high" in Hz,
        /// else "low - high" in MHz. Frequencies outside every band mark the connection as
        /// unsupported and are listed with where they are used. A radio reporting no band is not
        /// checked.
        /// </summary>
        public void CheckForFreqBandError(RadioConnection rc)
        {
            if (SelectedPersToWrite == null || SelectedPersToWrite.Count != 1)
                return;
            PersonalitySynopsisViewModel pers = ((PersonalityModel)SelectedPersToWrite[0]).PersonalitySynopsisModel as PersonalitySynopsisViewModel;
            List<Tuple<double, double>> bands = new List<Tuple<double, double>>();
            foreach (string line in (rc.MsgforTooltip ?? rc.SupportedFrequencies ?? string.Empty).Split(new[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] lh = line.Substring(line.IndexOf('=') + 1).Split('-');
                double low, high;
                if (lh.Length == 2 && double.TryParse(lh[0], NumberStyles.Float, CultureInfo.InvariantCulture, out low) && double.TryParse(lh[1], NumberStyles.Float, CultureInfo.InvariantCulture, out high))
                {
                    double scale = high > 1e5 ? 1e6 : 1;
                    bands.Add(Tuple.Create(low / scale, high / scale));
                }
            }
            List<string> unsupported = new List<string>();
            if (bands.Count > 0 && pers != null && pers.FreqBands != null)
            {
                foreach (FrequencyRange range in pers.FreqBands)
                {
                    foreach (KeyValuePair<double, List<string>> freq in range.Data)
                    {
                        if (!bands.Any(b => freq.Key >= b.Item1 && freq.Key <= b.Item2))
                            unsupported.Add(freq.Key.ToString("0.00000", CultureInfo.InvariantCulture) + " (" + string.Join("; ", freq.Value.Select(s => s.TrimStart(','))) + ")");
                    }
                }
            }
            rc.IsUnSupFreq = rc._actualisUnSupFreq = unsupported.Count > 0;
            rc.UnSupportedFrequencies = string.Join(", ", unsupported);
            rc.MsgforUnSupFrqTooltip = string.Join(Environment.NewLine, unsupported);
            rc._isFreqBandChecked = true;
        }
    }
}
