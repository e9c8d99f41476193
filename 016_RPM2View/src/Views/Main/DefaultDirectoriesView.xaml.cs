/*
 * Lets the user view and pick the eight default folders of the application preferences, and flags
 * which of them fail validation. On the first load only, the saved application settings are copied
 * into the text boxes, then from the text boxes into the view model, and then validated. Each
 * browse button opens a folder picker that starts at the current value, stores the chosen path in
 * the view model and validates all folders again. Validation writes one validity flag per folder
 * on the view model and then asks the parent preferences view model to recompute its overall error
 * state.
 */
using Caliburn.Micro;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for DefaultDirectoriesView.xaml
    /// </summary>
    public partial class DefaultDirectoriesView : UserControl
    {
        #region Private Declaration
        /// <summary>
        /// View model for this control, found through the Caliburn.Micro locator in the Loaded
        /// handler; every click handler and validation reads it, so they depend on Loaded having
        /// run first.
        /// </summary>
        DefaultDirectoriesViewModel defDir = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public DefaultDirectoriesView()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Brownse button click event for global sets.
        /// same functionality for other directories.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Routed Event Argument</param>
        private void btnGlobalSets_Click(object sender, RoutedEventArgs e)
        {
            // The current folder is passed as the picker's starting point, and whatever the picker
            // returns replaces the stored value before the flags are recomputed.
            defDir.GlobalSetsDir = Helper.Utilities.BrowseFolder(defDir.GlobalSetsDir);
            ValidateDirectoriesPath();
        }

        /// <summary>
        /// Default directories Loaded event handler.
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">Routed Event Argument </param>
        private void DefaultDirectories_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The view model outlives the control, so its IsPostBack flag records whether the
                // saved settings have already been applied; without the check, every reload would
                // overwrite folders the user has browsed to with the saved settings.
                defDir = (DefaultDirectoriesViewModel)ViewModelLocator.LocateForView(this);
                if (!defDir.IsPostBack)
                {
                    DefaultDirectoriesLoad();
                    defDir.IsPostBack = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Load default directories.
        /// </summary>
        private void DefaultDirectoriesLoad()
        {
            try
            {
                // The text boxes must be filled before SetDirectoriesValues runs, because that
                // method reads the view model's values back from these boxes.
                txtGlobalSet.Text = RPM2_View.Properties.Settings.Default.GlobalSetsDir;
                txtBackup.Text = RPM2_View.Properties.Settings.Default.BackupDir;
                txtExport.Text = RPM2_View.Properties.Settings.Default.ExportDir;
                txtPersonality.Text = RPM2_View.Properties.Settings.Default.PersonalityDir;
                txtRadioFirmware.Text = RPM2_View.Properties.Settings.Default.RadioFirmwareDir;
                txtMaintenance.Text = RPM2_View.Properties.Settings.Default.MaintenanceDir;
                txtAudioAndConfig.Text = RPM2_View.Properties.Settings.Default.AudioAndConfigDir;
                txtUserProfileDir.Text = RPM2_View.Properties.Settings.Default.UserProfileDir;
                // Values are pushed into the view model before validation, because
                // ValidateDirectoriesPath checks the view model properties and not the text boxes.
                SetDirectoriesValues();
                ValidateDirectoriesPath();
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Browse personality click event handler.
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">Routed Event Argument </param>
        private void btnPersonality_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the global sets button: browse from the current personality folder,
            // store the result and revalidate all folders.
            defDir.PersonalityDir = Helper.Utilities.BrowseFolder(defDir.PersonalityDir);
            ValidateDirectoriesPath();
        }
        
        /// <summary>
        /// Browse radio firmware click handler.
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">Routed Event Argument </param>
        private void btnRadioFirmware_Click(object sender, RoutedEventArgs e)
        {
            defDir.RadioFirmwareDir = Helper.Utilities.BrowseFolder(defDir.RadioFirmwareDir);
            ValidateDirectoriesPath();
        }

        /// <summary>	
        /// Browse backup click handler.	
        /// </summary>	
        /// <param name="sender">Object </param>	
        /// <param name="e">Routed Event Argument </param>	
        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            defDir.BackupDir = Helper.Utilities.BrowseFolder(defDir.BackupDir);
            ValidateDirectoriesPath();
        }

        /// <summary>	
        /// Browse maintenance click handler.	
        /// </summary>	
        /// <param name="sender">Object </param>	
        /// <param name="e">Routed Event Argument </param>	
        private void btnMaintenance_Click(object sender, RoutedEventArgs e)
        {
            defDir.MaintenanceDir = Helper.Utilities.BrowseFolder(defDir.MaintenanceDir);
            ValidateDirectoriesPath();
        }

        /// <summary>	
        /// Browse Export click event handler.	
        /// </summary>	
        /// <param name="sender">Object </param>	
        /// <param name="e">Routed Event Argument </param>	
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            defDir.ExportDir = Helper.Utilities.BrowseFolder(defDir.ExportDir);
            ValidateDirectoriesPath();
        }

        /// <summary>		
        /// Browse Audio and config click event handler	
        /// </summary>		
        /// <param name="sender">Object </param>		
        /// <param name="e">Routed Event Argument </param>
        private void btnAudioAndConfig_Click(object sender, RoutedEventArgs e)
        {
            defDir.AudioAndConfigDir = Helper.Utilities.BrowseFolder(defDir.AudioAndConfigDir);
            ValidateDirectoriesPath();
        }

        /// <summary>
        /// Browse User profile click event handler.
        /// </summary>		
        /// <param name="sender">Object </param>		
        /// <param name="e">Routed Event Argument </param>
        private void btnUserProfileDir_Click(object sender, RoutedEventArgs e)
        {
            defDir.UserProfileDir = Helper.Utilities.BrowseFolder(defDir.UserProfileDir);
            ValidateDirectoriesPath();
        }

        /// <summary>
        /// Load Directories values in View Model
        /// </summary>
        private void SetDirectoriesValues()
        {
            defDir.GlobalSetsDir = txtGlobalSet.Text;
            defDir.BackupDir = txtBackup.Text;
            defDir.ExportDir = txtExport.Text;
            defDir.PersonalityDir = txtPersonality.Text;
            defDir.RadioFirmwareDir = txtRadioFirmware.Text;
            defDir.MaintenanceDir = txtMaintenance.Text;
            defDir.AudioAndConfigDir = txtAudioAndConfig.Text;
            defDir.UserProfileDir = txtUserProfileDir.Text;
        }
        /// <summary>
        /// Validate Directory path and enable/disable global and personality error Icons
        /// </summary>
        private void ValidateDirectoriesPath()
        {
            ApplicationPreferencesViewModel applicationPreferencesView = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(Parent);
            if (applicationPreferencesView !=null)
            {
            // ValidateDirectory is called on the parent's DefaultDirectoriesViewModelObject, but
            // it is always given the paths held in this control's own view model.
            if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.GlobalSetsDir))
                {
                    defDir.IsValidGlobalSetDir = false;
                }
                else
                {
                    defDir.IsValidGlobalSetDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.PersonalityDir))
                {
                    defDir.IsValidPersonalityDir = false;
                }
                else
                {
                    defDir.IsValidPersonalityDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.RadioFirmwareDir))
                {
                    defDir.IsValidRadioFirmwareDir = false;
                }
                else
                {
                    defDir.IsValidRadioFirmwareDir = true;
                }
                // The backup folder only has to be valid when file backup is enabled in the
                // general options. For example, with backup turned off and an empty backup path,
                // IsValidBackupDir is still set to true.
                if (applicationPreferencesView.GeneralOptionsViewModelObject.EnableFileBackup)
                {
                    if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.BackupDir))
                    {
                        defDir.IsValidBackupDir = false;
                    }
                    else
                    {
                        defDir.IsValidBackupDir = true;
                    }                    
                }
                else
                {
                    defDir.IsValidBackupDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.MaintenanceDir))
                {
                    defDir.IsValidMaintenanceDir = false;
                }
                else
                {
                    defDir.IsValidMaintenanceDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.ExportDir))
                {
                    defDir.IsValidExportDir = false;
                }
                else
                {
                    defDir.IsValidExportDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.AudioAndConfigDir))
                {
                    defDir.IsValidAudioAndConfigDir = false;
                }
                else
                {
                    defDir.IsValidAudioAndConfigDir = true;
                }
                if (!applicationPreferencesView.DefaultDirectoriesViewModelObject.ValidateDirectory(defDir.UserProfileDir))
                {
                    defDir.IsValidUserProfileDir = false;
                }
                else
                {
                    defDir.IsValidUserProfileDir = true;
                }
                // Runs after all eight flags are set, so the parent's error summary sees a
                // complete and consistent set of results.
                applicationPreferencesView.CheckForErrors();
            }
        }
    }
}
