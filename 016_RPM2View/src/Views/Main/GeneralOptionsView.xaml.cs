/*
 * Code-behind for a WPF options panel that keeps general application settings in step with a
 * GeneralOptionsViewModel, which each handler looks up for this view through Caliburn.Micro's
 * ViewModelLocator. On the first load it copies the stored Settings.Default values into both the
 * controls and the view model. After that, checkbox clicks and radio-type selections push the new
 * values into the view model. Turning Wi-Fi off moves the default connection type away from the
 * Wi-Fi entry. The SSID text box blocks spaces, copy, cut and paste, restores the loaded SSID on
 * Escape and falls back to the setting's default value when left empty.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_ViewModel;
using RPM2_View.Properties;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for GeneralOptionsView.xaml
    /// </summary>
    public partial class GeneralOptionsView : UserControl
    {
        #region Instance Variables
        /// <summary>
        /// SSID as it stood when settings were loaded; pressing Escape in the SSID box restores
        /// this text.
        /// </summary>
        string oldText = string.Empty;
        #endregion

        #region Constructor
        public GeneralOptionsView()
        {
            try
            {
                this.InitializeComponent();

                // Click, unlike Checked, is raised only by user interaction, so setting IsChecked
                // from Settings in GeneralOptionsLoad does not feed back into these handlers.
                this.ckUseNPSPAC.Click += new RoutedEventHandler(UseNPSPAC_Checked);
                this.ckShowDeleteConfirmation.Click += new RoutedEventHandler(ShowDeleteConfirmation_Checked);
                this.ckEnableFileBackup.Click += new RoutedEventHandler(ckEnableFileBackup_Checked);
                this.cbRadiotype.SelectionChanged += new SelectionChangedEventHandler(cbRadiotype_SelectionChanged);

                // Unchecked fires on any change to false, including ones made through bindings, so
                // the connection-type correction also runs when the flag is cleared in code.
                this.ckEnableWIFI.Unchecked += this.ckEnableWIFI_Unchecked;

                Loaded += GeneralOptionsView_Loaded;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handle the unchecked event.
        /// </summary>
        private void ckEnableWIFI_Unchecked(object sender, RoutedEventArgs e)
        {
            // The selected item is matched by its text against the translated Wi-Fi label. When
            // they match, the selection moves to the entry at index 1, so a disabled Wi-Fi option
            // cannot stay the default connection.
            if (this.cbDefaultConnectionType.SelectedItem.ToString() == Translate.Translate("DefaultConnectionTypeListWiFi").ToString())
            {
                this.cbDefaultConnectionType.SelectedItem = this.cbDefaultConnectionType.Items[1];
            }
        }

        /// <summary>
        /// Applies the same Wi-Fi rule when the view loads. For example, if the stored default is
        /// the Wi-Fi entry but the Wi-Fi checkbox is unchecked, the selection is changed to
        /// Items[1].
        /// </summary>
        private void GeneralOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.cbDefaultConnectionType.SelectedItem.ToString() == Translate.Translate("DefaultConnectionTypeListWiFi").ToString())
            {
                if (this.ckEnableWIFI.IsChecked == false)
                {
                    this.cbDefaultConnectionType.SelectedItem = this.cbDefaultConnectionType.Items[1];
                }
            }

            // Returns early only when the radio-type list has items and no radio type has been
            // saved. Otherwise the saved value is read as an integer.
            if ((this.cbRadiotype.Items != null) && (this.cbRadiotype.Items.Count > 0) && String.IsNullOrEmpty(Settings.Default.VirtualRadioType))
            {
                // Int32.Parse throws FormatException if the setting's declared default is not
                // numeric text.
                int defaultIndex = Int32.Parse(Settings.Default.PropertyValues["VirtualRadioType"].Property.DefaultValue.ToString());
                return;
            }

            int savedIndex = Int32.Parse(Settings.Default.VirtualRadioType);
        }
        #endregion
        void cbRadiotype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // The cast assumes the locator resolves this view to a GeneralOptionsViewModel;
                // any other type throws InvalidCastException.
                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));
                // The first added item must be a VirtualRadios value. The combo's Text is then
                // replaced with that value's description.
                objViewModel.SelectedRadiotype = (VirtualRadios)e.AddedItems[0];
                ((ComboBox)sender).Text = this.GetRadioDesc(((ComboBox)sender).SelectedItem);
            }
        }
        #region Private Methods
        /// <summary>
        /// Finds the enum field named by the value's text through reflection and returns the text
        /// of its DescriptionAttribute. For example, a member marked with Description("Alpha")
        /// yields "Alpha". It falls back to ToString() when the field has no attributes, when no
        /// attribute is a DescriptionAttribute, or when no such field exists.
        /// </summary>
        private string GetRadioDesc(object value)
        {
            if (!String.IsNullOrEmpty(value.ToString()))
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                string strColor = string.Empty;
                if (fi != null)
                {
                    object[] attributes = fi.GetCustomAttributes(false);

                    if (attributes.Length != 0)
                    {
                        for (int i = 0; i < attributes.Length; i++)
                        {
                            if (attributes[i] is DescriptionAttribute)
                                return (attributes[i] as DescriptionAttribute).Description;
                        }
                    }
                    else
                    {
                        return value.ToString();
                    }
                }
            }
            return value.ToString();
        }

        private void ShowDeleteConfirmation_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));
                // IsChecked.Value assumes a two-state checkbox; a null (indeterminate) state would
                // throw InvalidOperationException.
                objViewModel.ShowDeleteConfirmation = this.ckShowDeleteConfirmation.IsChecked.Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void UseNPSPAC_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));
                objViewModel.UseNPSPAC = this.ckUseNPSPAC.IsChecked.Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies persisted settings into the controls first and then into the view model, so both
        /// start from the same values. The combo boxes receive their stored values through Tag
        /// rather than a selection.
        /// </summary>
        private void GeneralOptionsLoad()
        {
            try
            {
                //Load from config and bindings
                this.ckUseNPSPAC.IsChecked = Settings.Default.UseNPSPAC;
                this.ckShowDeleteConfirmation.IsChecked = Settings.Default.ShowDeleteConfirmation;
                this.ckEnableFileBackup.IsChecked = Settings.Default.EnableFileBackup;
                this.ckEnableSC5Files.IsChecked = Settings.Default.EnableSC5Files;
                this.ckSaveBinaryFiles.IsChecked = Settings.Default.SaveBinaryFiles;
                this.ckTrackDirForSession.IsChecked = Settings.Default.TrackDirSession;
                this.ckCalculatePersonalitySize.IsChecked = Settings.Default.CalculatePersonalitySize;
                this.cbExitProgramMode.Tag = Settings.Default.ExitProgMode;
                this.cbDefaultConnectionType.Tag = Settings.Default.DefaultConnectionType;

                this.ckEnableCOMDiscovery.IsChecked = Settings.Default.COMDiscovery;

                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));
                objViewModel.UseNPSPAC = Settings.Default.UseNPSPAC;
                objViewModel.ShowDeleteConfirmation = Settings.Default.ShowDeleteConfirmation;
                objViewModel.IsRangeNew = Settings.Default.IsRangeNew;
                objViewModel.IsRangeOld = Settings.Default.IsRangeOld;
                objViewModel.EnableFileBackup = Settings.Default.EnableFileBackup;
                objViewModel.EnableSC5Files = Settings.Default.EnableSC5Files;
                objViewModel.SaveBinaryFiles = Settings.Default.SaveBinaryFiles;
                objViewModel.TrackDirSession = Settings.Default.TrackDirSession;
                objViewModel.CalculatePersonalitySize = Settings.Default.CalculatePersonalitySize;
                objViewModel.ExitProgMode = Settings.Default.ExitProgMode;
                objViewModel.DefaultConnectionType = Settings.Default.DefaultConnectionType;
                objViewModel.SelectedSSID = Settings.Default.SSID;
                objViewModel.IsWIFIEnabled = Settings.Default.EnableWIFI;

                objViewModel.EnableCOMDiscovery = Settings.Default.COMDiscovery;

                // Taken after SelectedSSID is set, so Escape reverts to the SSID loaded from
                // settings, not to an empty string.
                this.oldText = objViewModel.SelectedSSID;
                // The mimic-radio and radio-type controls are always hidden here, and
                // UseMimicRadio is forced to 0 whatever was stored.
                this.lblUseMimicRadio.Visibility = Visibility.Collapsed;
                this.txtUseMimicRadio.Visibility = Visibility.Collapsed;
                objViewModel.UseMimicRadio = 0;

                this.lblRadiotype.Visibility = Visibility.Collapsed;
                this.cbRadiotype.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// IsPostBack lives on the view model, so settings are loaded only the first time it is
        /// shown. Later loads keep the view model's current values instead of overwriting them from
        /// Settings, and only hide the same controls again.
        /// </summary>
        private void GeneralOptions_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));

                if (!objViewModel.IsPostBack)
                {
                    objViewModel.IsPostBack = true;
                    this.GeneralOptionsLoad();
                }
                else
                {
                    //Init, make it doesn't show
                    this.lblUseMimicRadio.Visibility = Visibility.Collapsed;
                    this.txtUseMimicRadio.Visibility = Visibility.Collapsed;

                    this.lblRadiotype.Visibility = Visibility.Collapsed;
                    this.cbRadiotype.Visibility = Visibility.Collapsed;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ckEnableFileBackup_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The parent's view model owns the directory validation and the overall error
                // check, so it is located from this.Parent rather than from this view.
                ApplicationPreferencesViewModel objAppPrefViewModel = ((ApplicationPreferencesViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this.Parent));
                GeneralOptionsViewModel objViewModel = ((GeneralOptionsViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this));
                objViewModel.EnableFileBackup = this.ckEnableFileBackup.IsChecked.Value;

                //Validate at default directories here
                objAppPrefViewModel.DefaultDirectoriesViewModelObject.ValidateDirectoriesPath(this.ckEnableFileBackup.IsChecked.Value);
                // Runs after the directories have been validated against the new backup flag, so
                // the aggregated errors reflect the changed state.
                objAppPrefViewModel.CheckForErrors();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void cbSSID_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Space as handled in the preview stage stops it from reaching the text box,
            // so no space can be typed into the SSID.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
            if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = this.oldText;
            }
        }

        private void cbSSID_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty SSID is replaced with the declared default of the SSID setting, not with
            // the value that was last saved or loaded.
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                ((TextBox)sender).Text = Settings.Default.PropertyValues["SSID"].Property.DefaultValue.ToString();
            }
        }

        private void textBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancels copy, cut and paste before they run, which together with the space filter
            // keeps pasted text, including spaces, out of the box.
            if (e.Command == ApplicationCommands.Copy || e.Command == ApplicationCommands.Cut || e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
