/*
 * Runs the application preferences window, moving option values between the Settings.Default store
 * and an ApplicationPreferencesViewModel that holds general-option, default-option and directory
 * sub-view-models. Load copies Settings into the view-model. OK copies the view-model back into
 * Settings, updates the CommonFunctionalities default radio, band split and virtual radio type,
 * and saves the settings file. Reset only refills the view-model from each setting's declared
 * default value and saves nothing. Each handler that needs the view-model looks it up through
 * ViewModelLocator.LocateForView(this) instead of keeping a field. Closing, which the Close()
 * calls in OK and Cancel also raise, either runs the directory reset prompt or clears the default
 * options post-back flag.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ModelHelper;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using RPM2_View.Properties;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for ApplicationPreferencesView.xaml
    /// </summary>
    public partial class ApplicationPreferencesView : RPMCustomWindow
    {
        /// <summary>
        /// Builds the window from XAML, hides the error grid and subscribes to the DefaultSettings
        /// expander events that control when that grid is visible.
        /// </summary>
        public ApplicationPreferencesView()
        {
            try
            {
                InitializeComponent();

                // The grid starts hidden. After that, the two expander handlers keep it hidden
                // while DefaultSettings is expanded and show it while it is collapsed.
                ErrGrid.Visibility = Visibility.Hidden;
               
                DefaultSettings.Expanded += DefaultSettings_Expanded;
                DefaultSettings.Collapsed += DefaultSettings_Collapsed;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the error grid whenever the default settings section is collapsed, so error
        /// information stays on screen while that section is closed.
        /// </summary>
        private void DefaultSettings_Collapsed(object sender, RoutedEventArgs e)
        {
            ErrGrid.Visibility = Visibility.Visible;
        }

        private void DefaultSettings_Expanded(object sender, RoutedEventArgs e)
        {
            ErrGrid.Visibility = Visibility.Hidden;
        }
                
        /// <summary>
        /// Writes every edited value from the view-model into Settings.Default and rebuilds the
        /// three index-aligned default radio lists. It then chooses the active default radio and
        /// band split, saves the settings file and closes the window.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
             ApplicationPreferencesViewModel appPreferences;

                appPreferences = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

                // While the directory view-model reports an error, nothing is written and the
                // window stays open, so the user has to correct the directories or cancel.
                if (!appPreferences.DefaultDirectoriesViewModelObject.DefaultDirectoriesError)
                {

                    // These assignments change only the in-memory Settings object. They reach the
                    // settings file through the SaveSettingsFile call further down.
                    Settings.Default.ShowDeleteConfirmation = appPreferences.GeneralOptionsViewModelObject.ShowDeleteConfirmation;
                    Settings.Default.UseNPSPAC = appPreferences.GeneralOptionsViewModelObject.UseNPSPAC;
                    Settings.Default.defaultEnabledID = appPreferences.DefaultOptionsViewModelObject._defaultid;
                    Settings.Default.IsRangeNew = appPreferences.GeneralOptionsViewModelObject.IsRangeNew;
                    Settings.Default.IsRangeOld = appPreferences.GeneralOptionsViewModelObject.IsRangeOld;
                    Settings.Default.TrackDirSession = appPreferences.GeneralOptionsViewModelObject.TrackDirSession;
                    Settings.Default.CalculatePersonalitySize = appPreferences.GeneralOptionsViewModelObject.CalculatePersonalitySize;
                    Settings.Default.EnableSC5Files = appPreferences.GeneralOptionsViewModelObject.EnableSC5Files;
                    Settings.Default.EnableFileBackup = appPreferences.GeneralOptionsViewModelObject.EnableFileBackup;
                    Settings.Default.SaveBinaryFiles = appPreferences.GeneralOptionsViewModelObject.SaveBinaryFiles;
                    Settings.Default.ExitProgMode = appPreferences.GeneralOptionsViewModelObject.ExitProgMode;
                    Settings.Default.DefaultConnectionType = appPreferences.GeneralOptionsViewModelObject.DefaultConnectionType;
                    Settings.Default.SSID = appPreferences.GeneralOptionsViewModelObject.SelectedSSID;
                    Settings.Default.EnableWIFI = appPreferences.GeneralOptionsViewModelObject.IsWIFIEnabled;
                    Settings.Default.UseMimicRadio = appPreferences.GeneralOptionsViewModelObject.UseMimicRadio;
                    // The virtual radio type is stored as the integer text of the enum value, for
                    // example "3" for a value whose underlying number is 3. Load and the startup
                    // path read it back with int.Parse.
                    Settings.Default.VirtualRadioType = ((int)appPreferences.GeneralOptionsViewModelObject.SelectedRadiotype).ToString();
                    Settings.Default.PlaySound = appPreferences.GeneralOptionsViewModelObject.PlaySoundWhenDone;
                    Settings.Default.COMDiscovery = appPreferences.GeneralOptionsViewModelObject.EnableCOMDiscovery;
                    Settings.Default.GlobalSetsDir = appPreferences.DefaultDirectoriesViewModelObject.GlobalSetsDir;
                    Settings.Default.RadioFirmwareDir = appPreferences.DefaultDirectoriesViewModelObject.RadioFirmwareDir;
                    Settings.Default.BackupDir = appPreferences.DefaultDirectoriesViewModelObject.BackupDir;
                    Settings.Default.MaintenanceDir = appPreferences.DefaultDirectoriesViewModelObject.MaintenanceDir;
                    Settings.Default.ExportDir = appPreferences.DefaultDirectoriesViewModelObject.ExportDir;
                    Settings.Default.AudioAndConfigDir = appPreferences.DefaultDirectoriesViewModelObject.AudioAndConfigDir;
                    Settings.Default.PersonalityDir = appPreferences.DefaultDirectoriesViewModelObject.PersonalityDir;
                    Settings.Default.UserProfileDir = appPreferences.DefaultDirectoriesViewModelObject.UserProfileDir;

                    // All three lists are cleared and refilled in the same loop, so index i in
                    // each list describes the same radio. If old entries were left in place, the
                    // IDs, names and band splits would drift out of step.
                    Settings.Default.DefaultRadioTypes.Clear();
                    Settings.Default.DefaultRadioID.Clear();
                    Settings.Default.DefaultBandSplits.Clear();

                    foreach (var radio in appPreferences.DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits)
                    {
                        Settings.Default.DefaultRadioTypes.Add(radio.RadioName.ToString());
                        Settings.Default.DefaultRadioID.Add(radio.RadioID.ToString());
                        // Only the first entry of RadioFrequencyList is stored, and a radio with
                        // an empty list would throw here. For example, DisplayBandSplit "A" with
                        // TxLow 100, TxHigh 200, RxLow 100 and RxHigh 200 gives "A - 100.00000 -
                        // 200.00000 - 100.00000 - 200.00000".
                        Settings.Default.DefaultBandSplits.Add(radio.RadioFrequencyList[0].DisplayBandSplit + " - " + radio.RadioFrequencyList[0].TxLow + ".00000 - " + radio.RadioFrequencyList[0].TxHigh + ".00000 - " + radio.RadioFrequencyList[0].RxLow + ".00000 - " + radio.RadioFrequencyList[0].RxHigh + ".00000");
                    }

                    // This chooses which stored radio becomes the active default. An ID of -1, or
                    // one past the end of the list, falls back to entry 0. With two radios, an ID
                    // of 2 fails 2 <= 2 and falls back to entry 0, while an ID of 1 picks entry 1.
                    if (Settings.Default.defaultEnabledID == -1 || Settings.Default.DefaultRadioID.Count <= Settings.Default.defaultEnabledID)
                    {
                        // At least one radio must be in the list, otherwise indexing entry 0
                        // throws. The stored ID text is parsed back to a number and cast to the
                        // Radios enum.
                        CommonFunctionalities.DefaultRadio = (Radios)int.Parse(Settings.Default.DefaultRadioID[0]);
                        // The ID is also rewritten to 0 here, so the saved settings point at the
                        // entry that was actually used.
                        Settings.Default.defaultEnabledID = 0;
                        CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
                    }
                    else
                    {
                        CommonFunctionalities.DefaultRadio = (Radios)int.Parse(Settings.Default.DefaultRadioID[Settings.Default.defaultEnabledID]);
                        CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
                    }

                    // The VirtualRadios value is converted to Radios through its underlying
                    // integer, so both enums must give that number the same meaning.
                    CommonFunctionalities.VirtualRadioType = (Radios)appPreferences.GeneralOptionsViewModelObject.SelectedRadiotype;

                    // The file is saved only after every setting and shared default has been
                    // updated. Close() then raises the Closing handler below.
                    UserSettings.SaveSettingsFile();

                    Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes without copying anything into Settings. It first clears the default options
        /// post-back flag, so any edits left in the view-model are not treated as pending.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplicationPreferencesViewModel appPreferences = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

                appPreferences.DefaultOptionsViewModelObject.IsPostBack = false;
                Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs only when the directory view-model reports an error and the window was opened from
        /// the home page validation path. It asks the user whether to reset directories. On Yes,
        /// each of the eight directories is checked separately.
        /// </summary>
        private bool CheckDirectoryPathIsValid()
        {
            ApplicationPreferencesViewModel app;
            app = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

            // If either condition is false, nothing is touched and the method returns straight
            // away.
            if (app.DefaultDirectoriesViewModelObject.DefaultDirectoriesError && app.IsFromHomePageValidate)
            {
                // If the user answers No, the directories in Settings and in the view-model are
                // left exactly as they are.
                if (RPMMessageBox.Show("Your Directory Information is either incomplete or incorrect. Reset to the default directory", System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The same pattern repeats for each directory. If ValidateDirectory rejects
                    // the path, both Settings and the view-model get the setting's declared
                    // default. Otherwise Settings takes the view-model's path, so only the bad
                    // entries are replaced.
                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.GlobalSetsDir))
                    {
                        // PropertyValues[name].Property.DefaultValue is the default declared for
                        // that setting. It is not its current value, and it is converted to text
                        // before use.
                        Settings.Default.GlobalSetsDir = Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.GlobalSetsDir = Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.GlobalSetsDir = app.DefaultDirectoriesViewModelObject.GlobalSetsDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.PersonalityDir))
                    {
                        Settings.Default.PersonalityDir = Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.PersonalityDir = Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.PersonalityDir = app.DefaultDirectoriesViewModelObject.PersonalityDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.BackupDir))
                    {
                        Settings.Default.BackupDir = Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.BackupDir = Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.BackupDir = app.DefaultDirectoriesViewModelObject.BackupDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.RadioFirmwareDir))
                    {
                        Settings.Default.RadioFirmwareDir = Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.RadioFirmwareDir = Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.RadioFirmwareDir = app.DefaultDirectoriesViewModelObject.RadioFirmwareDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.MaintenanceDir))
                    {
                        Settings.Default.MaintenanceDir = Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.MaintenanceDir = Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.MaintenanceDir = app.DefaultDirectoriesViewModelObject.MaintenanceDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.ExportDir))
                    {
                        Settings.Default.ExportDir = Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.ExportDir = Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.ExportDir = app.DefaultDirectoriesViewModelObject.ExportDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.AudioAndConfigDir))
                    {
                        Settings.Default.AudioAndConfigDir = Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.AudioAndConfigDir = Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.AudioAndConfigDir = app.DefaultDirectoriesViewModelObject.AudioAndConfigDir;
                    }

                    if (!app.DefaultDirectoriesViewModelObject.ValidateDirectory(app.DefaultDirectoriesViewModelObject.UserProfileDir))
                    {
                        Settings.Default.UserProfileDir = Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString();
                        app.DefaultDirectoriesViewModelObject.UserProfileDir = Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString();
                    }
                    else
                    {
                        Settings.Default.UserProfileDir = app.DefaultDirectoriesViewModelObject.UserProfileDir;
                    }

                    // Nothing here saves the settings file; the updated Settings values stay in
                    // memory only.
                    return true;
                }
                else
                {
                    return true;

                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Puts the view-model back to each setting's declared default. It leaves Settings.Default
        /// unchanged until OK is pressed, so Cancel after Reset discards the reset.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            ApplicationPreferencesViewModel appPreferences;

            appPreferences = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

            bool OutVal;
            // bool.TryParse sets OutVal to false when the text does not parse, so an unreadable
            // default turns the option off. OutVal is reused for every boolean below.
            bool.TryParse(Settings.Default.PropertyValues["UseNPSPAC"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.UseNPSPAC = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["ShowDeleteConfirmation"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.ShowDeleteConfirmation = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["EnableFileBackup"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.EnableFileBackup = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["EnableSC5Files"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.EnableSC5Files = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["SaveBinaryFiles"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.SaveBinaryFiles = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["TrackDirSession"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.TrackDirSession = OutVal;
            bool.TryParse(Settings.Default.PropertyValues["CalculatePersonalitySize"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.CalculatePersonalitySize = OutVal;

            // These three options are plain strings and are copied without any parsing.
            appPreferences.GeneralOptionsViewModelObject.ExitProgMode = Settings.Default.PropertyValues["ExitProgMode"].Property.DefaultValue.ToString();
            appPreferences.GeneralOptionsViewModelObject.DefaultConnectionType = Settings.Default.PropertyValues["DefaultConnectionType"].Property.DefaultValue.ToString();
            appPreferences.GeneralOptionsViewModelObject.SelectedSSID = Settings.Default.PropertyValues["SSID"].Property.DefaultValue.ToString();

            bool.TryParse(Settings.Default.PropertyValues["PlaySound"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.PlaySoundWhenDone = OutVal;

            bool.TryParse(Settings.Default.PropertyValues["EnableWIFI"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.IsWIFIEnabled = OutVal;

            bool.TryParse(Settings.Default.PropertyValues["COMDiscovery"].Property.DefaultValue.ToString(), out OutVal);
            appPreferences.GeneralOptionsViewModelObject.EnableCOMDiscovery = OutVal;

            int number;
            // int.TryParse sets number to 0 when the default text is not a number.
            int.TryParse(Settings.Default.PropertyValues["UseMimicRadio"].Property.DefaultValue.ToString(), out number);
            appPreferences.GeneralOptionsViewModelObject.UseMimicRadio = number;

            // Unlike the options above, this uses int.Parse, which throws if the declared default
            // is not an integer.
            appPreferences.GeneralOptionsViewModelObject.SelectedRadiotype = (VirtualRadios)int.Parse(Settings.Default.PropertyValues["VirtualRadioType"].Property.DefaultValue.ToString());
            
            appPreferences.DefaultDirectoriesViewModelObject.GlobalSetsDir = Settings.Default.PropertyValues["GlobalSetsDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.PersonalityDir = Settings.Default.PropertyValues["PersonalityDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.BackupDir = Settings.Default.PropertyValues["BackupDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.RadioFirmwareDir = Settings.Default.PropertyValues["RadioFirmwareDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.MaintenanceDir = Settings.Default.PropertyValues["MaintenanceDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.ExportDir = Settings.Default.PropertyValues["ExportDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.AudioAndConfigDir = Settings.Default.PropertyValues["AudioAndConfigDir"].Property.DefaultValue.ToString();
            appPreferences.DefaultDirectoriesViewModelObject.UserProfileDir = Settings.Default.PropertyValues["UserProfileDir"].Property.DefaultValue.ToString();
            
            // The default radio list is replaced with a single entry, so every extra radio the
            // user added is removed.
            ObservableCollection<RadioBandSplitDefinitionViewModel> tempCollection = new ObservableCollection<RadioBandSplitDefinitionViewModel>();

            RadioBandSplitDefinitionViewModel tempVal = new RadioBandSplitDefinitionViewModel();
            
            // The name, ID and band split are taken from entry 0 of the currently saved Settings
            // lists, not from their declared defaults. At least one saved radio must exist.
            tempVal.RadioName = Settings.Default.DefaultRadioTypes[0].ToString();
            tempVal.RadioID = Convert.ToInt32(Settings.Default.DefaultRadioID[0]);
            RadioFrequency TempBandSplit = new RadioFrequency(Settings.Default.DefaultBandSplits[0].ToString());

            // For these two radio IDs, the parsed band split is passed through
            // ValidateXL200BandSplit before it is added to the entry.
            if ((tempVal.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)) || tempVal.RadioID == Convert.ToInt32(Radios.XG100M))
            {
                ViewModelUtilities.ValidateXL200BandSplit(TempBandSplit);
            }

            tempVal.RadioFrequencyList.Add(TempBandSplit);

            tempCollection.Add(tempVal);
            // The whole collection is assigned rather than cleared and refilled, and
            // CalculateEffectiveBandSplit then works on the new single entry.
            appPreferences.DefaultOptionsViewModelObject.DefaultSelectedRadioTypesBandSplits = tempCollection;
            appPreferences.DefaultOptionsViewModelObject.CalculateEffectiveBandSplit();

            // Directory validation uses the EnableFileBackup value that was just reset, and
            // CheckForErrors then refreshes the combined error state.
            appPreferences.DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(appPreferences.GeneralOptionsViewModelObject.EnableFileBackup);
            appPreferences.CheckForErrors();
            appPreferences.DefaultOptionsViewModelObject.IsPostBack = true;
            appPreferences.DefaultDirectoriesViewModelObject.IsPostBack = true;

            // This must parse as an integer, otherwise int.Parse throws. The Add Radio button is
            // enabled again because the list now holds one entry.
            appPreferences.DefaultOptionsViewModelObject._defaultid = int.Parse(Settings.Default.PropertyValues["defaultEnabledID"].Property.DefaultValue.ToString());
            appPreferences.DefaultOptionsViewModelObject.IsAddRadioBtnEnabled = true;
        }

        /// <summary>
        /// Runs on every close, including the Close() calls in OK and Cancel. On the home page
        /// validation path it runs the directory prompt and clears IsFromHomePageValidate. On any
        /// other close it only clears the default options post-back flag.
        /// </summary>
        private void ApplicationPreferences_Closing(object sender, CancelEventArgs e)
        {
            ApplicationPreferencesViewModel appPreferences;

            appPreferences = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

            if (appPreferences.IsFromHomePageValidate)
            {
                if (CheckDirectoryPathIsValid())
                {
                    ((ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this)).IsFromHomePageValidate = false;
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // The view-model and its default options object are null-checked on this path
                // only. The home page branch above assumes both exist.
                if (appPreferences != null && appPreferences.DefaultOptionsViewModelObject != null)
                {
                    appPreferences.DefaultOptionsViewModelObject.IsPostBack = false;
                }

                e.Cancel = false;
            }
        }

        /// <summary>
        /// Prepares the view-model from Settings when the window loads. It first rewrites one
        /// stored band split text, then copies the general options and directories, and finally
        /// validates the directories and refreshes the error state.
        /// </summary>
        private void ApplicationPreferences_Load(object sender, RoutedEventArgs e)
        {
            // On load, a saved band split ending at 861 is replaced by the matching one ending at
            // 941, in either of two text formats. The entry is replaced at its own index, so it
            // keeps its index match with DefaultRadioID and DefaultRadioTypes.
            if (Settings.Default.DefaultBandSplits.Contains("136.00000 - 861.00000 - 136000000.00000 - 861000000.00000 - 136000000.00000 - 861000000.00000"))
            {
                // This changes the in-memory Settings list only. The rewrite is written to file
                // only if OK later calls SaveSettingsFile.
                Settings.Default.DefaultBandSplits[Settings.Default.DefaultBandSplits.IndexOf("136.00000 - 861.00000 - 136000000.00000 - 861000000.00000 - 136000000.00000 - 861000000.00000")] = "136.00000 - 941.00000 - 136000000.00000 - 941000000.00000 - 136000000.00000 - 941000000.00000";
            }
            else if (Settings.Default.DefaultBandSplits.Contains("136000000 - 861000000 - 136000000 - 861000000 - 136000000 - 861000000"))
            {
                Settings.Default.DefaultBandSplits[Settings.Default.DefaultBandSplits.IndexOf("136000000 - 861000000 - 136000000 - 861000000 - 136000000 - 861000000")] = "136000000 - 941000000 - 136000000 - 941000000 - 136000000 - 941000000";
            }

            ApplicationPreferencesViewModel appPreferences;

            // The fields are filled only if a view-model is found; without one, the method returns
            // after the band split rewrite.
            appPreferences = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(this);

            if (appPreferences != null)
            {
                appPreferences.GeneralOptionsViewModelObject.ShowDeleteConfirmation = Settings.Default.ShowDeleteConfirmation;
                appPreferences.GeneralOptionsViewModelObject.UseNPSPAC = Settings.Default.UseNPSPAC;
                appPreferences.GeneralOptionsViewModelObject.TrackDirSession = Settings.Default.TrackDirSession;
                appPreferences.GeneralOptionsViewModelObject.CalculatePersonalitySize = Settings.Default.CalculatePersonalitySize;
                appPreferences.GeneralOptionsViewModelObject.EnableSC5Files = Settings.Default.EnableSC5Files;
                appPreferences.GeneralOptionsViewModelObject.EnableFileBackup = Settings.Default.EnableFileBackup;
                appPreferences.GeneralOptionsViewModelObject.SaveBinaryFiles = Settings.Default.SaveBinaryFiles;
                appPreferences.GeneralOptionsViewModelObject.ExitProgMode = Settings.Default.ExitProgMode;
                appPreferences.GeneralOptionsViewModelObject.DefaultConnectionType = Settings.Default.DefaultConnectionType;
                appPreferences.GeneralOptionsViewModelObject.SelectedSSID = Settings.Default.SSID;
                appPreferences.GeneralOptionsViewModelObject.IsWIFIEnabled = Settings.Default.EnableWIFI;
                appPreferences.GeneralOptionsViewModelObject.UseMimicRadio = Settings.Default.UseMimicRadio;
                appPreferences.GeneralOptionsViewModelObject.EnableCOMDiscovery = Settings.Default.COMDiscovery;
                appPreferences.GeneralOptionsViewModelObject.PlaySoundWhenDone = Settings.Default.PlaySound;


                // An empty stored value falls back to the declared default. A non-empty value must
                // be integer text, otherwise int.Parse throws.
                if (string.IsNullOrEmpty(Settings.Default.VirtualRadioType))
                {
                    appPreferences.GeneralOptionsViewModelObject.SelectedRadiotype = (VirtualRadios)int.Parse(Settings.Default.PropertyValues["VirtualRadioType"].Property.DefaultValue.ToString());
                }
                else
                {
                    appPreferences.GeneralOptionsViewModelObject.SelectedRadiotype = (VirtualRadios)int.Parse(Settings.Default.VirtualRadioType);
                }
                appPreferences.DefaultDirectoriesViewModelObject.GlobalSetsDir = Settings.Default.GlobalSetsDir;
                appPreferences.DefaultDirectoriesViewModelObject.PersonalityDir = Settings.Default.PersonalityDir;
                appPreferences.DefaultDirectoriesViewModelObject.RadioFirmwareDir = Settings.Default.RadioFirmwareDir;
                appPreferences.DefaultDirectoriesViewModelObject.BackupDir = Settings.Default.BackupDir;
                appPreferences.DefaultDirectoriesViewModelObject.MaintenanceDir = Settings.Default.MaintenanceDir;
                appPreferences.DefaultDirectoriesViewModelObject.ExportDir = Settings.Default.ExportDir;
                appPreferences.DefaultDirectoriesViewModelObject.AudioAndConfigDir = Settings.Default.AudioAndConfigDir;
                appPreferences.DefaultDirectoriesViewModelObject.UserProfileDir = Settings.Default.UserProfileDir;

                // Directory validation runs with false here, whereas Reset passes the
                // EnableFileBackup value. CheckForErrors then brings the error state in line with
                // the loaded paths.
                appPreferences.DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(false);
                appPreferences.CheckForErrors();
            }
        }
    }
}
