/*
 * Builds a home screen that lists recently used personalities, user profiles, voice annunciation
 * files and code files in grids, and turns grid clicks, toolbar buttons and a "more" combo into
 * calls on the shared shell model to open, copy or write those files. The constructor sets up the
 * grids, subscribes to static shell and VACView events, picks the default radio and band split
 * from settings, caps each recent list and loads the recent files manager. The currentTab field
 * decides which grid, file type and branch every handler uses; the tab buttons set it and call
 * LoadRecentData, which shows the matching grid and refills it through LoadData, LoadUserProfile
 * or LoadVoiceAnnunciation. Each refill reads its list through GetRecentFiles, which first imports
 * legacy settings entries, and then drops entries whose files are gone. Before files are opened,
 * IsPersonalityAlreadyOpened and its two sibling checks compare the open counts against fixed
 * caps.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_View.CustomControl;
using RPM2_View.HomeViewData;
using RPM2_View.Properties;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_View.MVVMFramework;
using RPM2_View.Helper;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.DataPresenter;
using RPM2_View.Localization;
using RPM2_View.Views.VoiceAnnunciation;
using ProgressBar = RPM2_Utilities.ProgressBar;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        /// <summary>
        /// Built with two null arguments and used only by the tips, how-do-I and scan option
        /// buttons, which activate dock panes by name.
        /// </summary>
        private readonly DockWindowManager _ObjectDockManager = new DockWindowManager(null, null);
        /// <summary>
        /// Selects the recent list being shown. Personality and user profile share
        /// RecentPersonalityUserProfileDataGrid, so this value, not the grid, tells handlers which
        /// file type a selected row is. The constructor sets it to Personality.
        /// </summary>
        private RecentTab currentTab;

        public HomeView()
        {
            InitializeComponent();
            SetProductData();
            // Each event is unsubscribed before it is subscribed, so the same handler of this
            // instance is never attached twice to one event.
            RPMShellView.FileOpen -= RPM2MainWindow_FileOpen;
            RPMShellView.FileOpen += RPM2MainWindow_FileOpen;
            this.RecentPersonalityUserProfileDataGrid.ToolBarsButtonClick -= RecentPersonalityDataGrid_ToolBarsButtonClick;
            this.RecentPersonalityUserProfileDataGrid.ToolBarsButtonClick += new RoutedEventHandler(RecentPersonalityDataGrid_ToolBarsButtonClick);

            // The first column of each grid is hidden. Handlers elsewhere read the file path from
            // Cells[1] and the display name from Cells[2].
            this.RecentPersonalityUserProfileDataGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
            this.CodeDataGrid.ToolBarsButtonClick -= CodeDataGrid_ToolBarsButtonClick;
            this.CodeDataGrid.ToolBarsButtonClick += new RoutedEventHandler(CodeDataGrid_ToolBarsButtonClick);
            this.CodeDataGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
            // All grids are read-only; rows change only through the recent files manager and the
            // refill methods.
            this.RecentPersonalityUserProfileDataGrid.RPMGenericGrid.FieldSettings.AllowEdit = false;
            this.CodeDataGrid.RPMGenericGrid.FieldSettings.AllowEdit = false;
            this.CodeDataGrid.BtnBrowse.Visibility = System.Windows.Visibility.Visible;
            // The code grid shows no export button, no More combo and no toolbar border, and it
            // does not accept dropped files.
            this.CodeDataGrid.BtnExport.Visibility = System.Windows.Visibility.Collapsed;
            this.RecentPersonalityUserProfileDataGrid.BtnExport.Visibility = System.Windows.Visibility.Collapsed;
            this.RecentPersonalityUserProfileDataGrid.EnableDragDrop = false;
            this.CodeDataGrid.MoreComboEditor.IsEnabled = false;
            this.CodeDataGrid.MoreComboEditor.Visibility = Visibility.Collapsed;
            this.CodeDataGrid.ToolBarBorder.Visibility = Visibility.Collapsed;
            this.CodeDataGrid.EnableDragDrop = false;
            this.CodeDataGrid.BrowseButtonVisibility = System.Windows.Visibility.Collapsed;
            // The personality/user profile grid and the VA grid both send their More combo
            // selection and delete button to the same handlers. Those handlers branch on
            // currentTab.
            this.RecentPersonalityUserProfileDataGrid.MoreComboEditor.SelectionChanged -= MoreComboEditor_SelectionChanged;
            this.RecentPersonalityUserProfileDataGrid.MoreComboEditor.SelectionChanged += MoreComboEditor_SelectionChanged;
            this.RecentPersonalityUserProfileDataGrid.btnDeleteClickHandler -= RecentDataDeleteHandler;
            this.RecentPersonalityUserProfileDataGrid.btnDeleteClickHandler += new RoutedEventHandler(RecentDataDeleteHandler);
            this.RecentPersonalityUserProfileDataGrid.BtnDuplicate.Click -= BtnDuplicate_Click;
            this.RecentPersonalityUserProfileDataGrid.BtnDuplicate.Click += BtnDuplicate_Click;
            // Selection changes enable the More combo only while exactly one row is selected.
            this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItemsChanged += xamDataGrid1_SelectedItemsChanged;
            Scrollmain.ScrollToLeftEnd();

            this.RecentPersonalityUserProfileDataGrid.HyperlinkClick -= RecentPersonalityDataGrid_HyperlinkClick;
            this.RecentPersonalityUserProfileDataGrid.HyperlinkClick += new System.Windows.Input.MouseButtonEventHandler(RecentPersonalityDataGrid_HyperlinkClick);
            RPMShellView.FileSave -= RPMShellView_FileSave;
            RPMShellView.FileSave += RPMShellView_FileSave;
            RPMShellView.UpdateRecentUserProfile -= RPMShellView_UpdateRecentUserProfile;
            RPMShellView.UpdateRecentUserProfile += RPMShellView_UpdateRecentUserProfile;
            #region MRUs
            // Falls back to the first default radio when no index is stored (-1) or the stored
            // index is past the end of DefaultRadioID. For example, with two entries and a stored
            // index of 2, the check 2 <= 2 is true, so entry 0 is used and 0 is stored back.
            // DefaultBandSplits is read at the same index, so the two settings lists are expected
            // to line up. An entry that is not an integer makes int.Parse throw out of the
            // constructor.
            if ((Settings.Default.defaultEnabledID == -1) || (Settings.Default.DefaultRadioID.Count <= Settings.Default.defaultEnabledID))
            {
                CommonFunctionalities.DefaultRadio = (Radios)int.Parse(Settings.Default.DefaultRadioID[0]);
                Settings.Default.defaultEnabledID = 0;
                CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
            }
            else
            {
                CommonFunctionalities.DefaultRadio = (Radios)int.Parse(Settings.Default.DefaultRadioID[Settings.Default.defaultEnabledID]);
                CommonFunctionalities.DefaultBandsplit = Settings.Default.DefaultBandSplits[Settings.Default.defaultEnabledID];
            }
            // Personality is the starting tab, and its button is checked to match. The tab click
            // handlers keep both in step afterwards.
            currentTab = RecentTab.Personality;
            btnPersoanlityRecentData.IsChecked = true;

            this.RecentVADataGrid.RPMGenericGrid.FieldSettings.AllowEdit = false;
            // The VA grid shows its More combo and toolbar but starts with the combo disabled.
            // xamDataGrid1_SelectedItemsChanged enables it when exactly one row is selected.
            this.RecentVADataGrid.MoreComboEditor.IsEnabled = false;
            this.RecentVADataGrid.MoreComboEditor.Visibility = Visibility.Visible;
            this.RecentVADataGrid.ToolBarBorder.Visibility = Visibility.Visible;

            this.RecentVADataGrid.EnableDragDrop = false;
            this.RecentVADataGrid.BrowseButtonVisibility = Visibility.Visible;
            this.RecentVADataGrid.RPMGenericGrid.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
            this.RecentVADataGrid.ToolBarsButtonClick -= RecentVADataGrid_ToolBarsButtonClick;
            this.RecentVADataGrid.ToolBarsButtonClick += new RoutedEventHandler(RecentVADataGrid_ToolBarsButtonClick);
            this.RecentVADataGrid.btnDeleteClickHandler -= RecentDataDeleteHandler;
            this.RecentVADataGrid.btnDeleteClickHandler += new RoutedEventHandler(RecentDataDeleteHandler);
            this.RecentVADataGrid.MoreComboEditor.SelectionChanged -= MoreComboEditor_SelectionChanged;
            this.RecentVADataGrid.MoreComboEditor.SelectionChanged += MoreComboEditor_SelectionChanged;
            this.RecentVADataGrid.xamDataGrid1.SelectedItemsChanged += xamDataGrid1_SelectedItemsChanged;

            // A VA configuration change raised by VACView adds or refreshes that file in the VA
            // recent list.
            VACView.UpdateRecentDataInUI -= VACView_UpdateRecentData;
            VACView.UpdateRecentDataInUI += VACView_UpdateRecentData;

            #endregion
            // Caps per list: 10 personalities, 8 code files, 10 voice annunciation files and 10
            // user profiles. They are set before Load reads the stored lists.
            RPMShellView.RecentFilesManager.SetMaxFileCount(RecentFilesManager.FileType.Personality, 10);
            RPMShellView.RecentFilesManager.SetMaxFileCount(RecentFilesManager.FileType.CodePlug, 8);
            RPMShellView.RecentFilesManager.SetMaxFileCount(RecentFilesManager.FileType.VoiceAnnunciation, 10);
            RPMShellView.RecentFilesManager.SetMaxFileCount(RecentFilesManager.FileType.UserProfile, 10);
            RPMShellView.RecentFilesManager.Load();
            // ApplicationSettingsBase.Upgrade copies values from an earlier settings store. The
            // flag is then cleared so this runs once. SaveSettingsFile persists the flag together
            // with the default radio index chosen above.
            if (Settings.Default.IsUpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.IsUpgradeRequired = false;
            }
            UserSettings.SaveSettingsFile();
        }

        /// <summary>
        /// Records a saved or updated user profile in the recent list. Senders that are not a
        /// UserProfileViewModel are ignored. A profile with any errors (ErrorCount &gt; 0) is
        /// stored as incomplete. LoadUserProfile writes into the grid it shares with personalities,
        /// so LoadRecentData runs after it to refill that grid for whichever tab is current.
        /// </summary>
        private void RPMShellView_UpdateRecentUserProfile(object sender, EventArgs e)
        {
            if (!(sender is UserProfileViewModel userProfile))
            {
                return;
            }

            UserProfileMRUData mruData = new UserProfileMRUData();
            mruData.FileName = userProfile.FilePath;
            mruData.InComplete = userProfile.ErrorCount > 0;
            RPMShellView.RecentFilesManager.AddFile(mruData, RecentFilesManager.FileType.UserProfile);
            LoadUserProfile();
            this.LoadRecentData();
        }

        private void VACView_UpdateRecentData(object sender, EventArgs e)
        {
            if (!(sender is VACFileInfo voiceAnnFileInfo))
            {
                return;
            }

            // The ILBC count shown for a VA entry is the number of audio files in the
            // configuration at the time the event is raised. Only the separate VA grid is
            // refilled.
            VACMRUFileData mruData = new VACMRUFileData();
            mruData.FileName = voiceAnnFileInfo.FilePath;
            mruData.ILBCCount = voiceAnnFileInfo.AudioFiles.Count;
            RPMShellView.RecentFilesManager.AddFile(mruData, RecentFilesManager.FileType.VoiceAnnunciation);
            this.LoadVoiceAnnunciation();
        }

        /// <summary>
        /// Event to enable More Combo if selection count is 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">contains data about event arguments</param>
        private void xamDataGrid1_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // Voice annunciation has its own grid. The personality and user profile tabs both use
            // the shared grid.
            RPMDataGrid grid = currentTab == RecentTab.VoiceAnnunciation ? this.RecentVADataGrid : this.RecentPersonalityUserProfileDataGrid;
            grid.MoreComboEditor.IsEnabled = grid.xamDataGrid1.SelectedItems.Records.Count == 1 ? true : false;
        }


        /// <summary>
        /// Event handler for the RPM FileSave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">contains data about event arguments</param>
        private void RPMShellView_FileSave(object sender, EventArgs e)
        {
            // After a save, both the code and personality lists are refilled. On the Personality
            // tab, LoadRecentData calls LoadData a second time while it sets the tab's visibility.
            this.LoadData(false, sender);
            this.LoadRecentData(sender);
        }

        /// <summary>
        /// Chooses the action by comparing the combo item's text with the English literals "Open
        /// Selected in Tabs" and "Write Selected". The two checks are independent, and at most one
        /// can match. Any exception in either branch stops the progress bar and is swallowed, so
        /// the user sees no message.
        /// </summary>
        private void MoreComboEditor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.AddedItems.Count > 0 && e.AddedItems[0].ToString() == "Open Selected in Tabs")
                {
                    if (this.currentTab == RecentTab.Personality)
                    {
                        // IsPersonalityAlreadyOpened returns true only when the selection would
                        // push the open count past 10 and at least one selected path is not open
                        // yet. In that case nothing is opened.
                        if (IsPersonalityAlreadyOpened(this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Cast<DataRecord>().Select(a => a.Cells[1].Value.ToString()).ToList()))
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                            return;
                        }

                        // One selected row gives a message with its display name from Cells[2],
                        // and several rows give a generic message. With no rows, no bar is shown,
                        // but StopProgressbar below still runs.
                        if (this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Count > 1)
                            ProgressBar.ShowProgressBar("Opening Personalities ");
                        else if (this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Count == 1)
                        {
                            string fileName = ((DataRecord)this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records[0]).Cells[2].Value.ToString();
                            ProgressBar.ShowProgressBar("Opening personality: " + fileName);
                        }

                        // Each selected path is opened in the model and then handed to the shell
                        // browser with false as the first argument, one path per call.
                        foreach (Record item in this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records)
                        {
                            string filePath = ((DataRecord)item).Cells[1].Value.ToString();
                            RPMShellView.model.OpenPeronality(filePath);
                            RPMShellView.BrowsePersonliaty(false, new List<string>() { filePath });
                        }
                    }
                    else if (this.currentTab == RecentTab.UserProfile)
                    {
                        // The combo text passed here is "Open Selected in Tabs".
                        // LoadUserProfileinTab opens only the first selected row and does its
                        // write steps only when the text equals the translated WriteSelected
                        // string.
                        this.LoadUserProfileinTab(e.AddedItems[0].ToString());
                    }
                    else if (this.currentTab == RecentTab.VoiceAnnunciation)
                    {
                        // Only the first selected VA row is used. A missing file is not opened;
                        // the user is asked whether to drop it from the recent list, and OK
                        // removes it and refills the VA grid.
                        FileInfo info = new FileInfo(((DataRecord)this.RecentVADataGrid.xamDataGrid1.SelectedItems.Records[0]).Cells[1].Value.ToString());
                        if (info.Exists)
                        {
                            ProgressBar.ShowProgressBar("Opening " + info.Name + " " + Translate.Translate("VoiceAnnuncitionConfiguration").ToString());
                            RPMShellView.model.OpenVoiceAnnunciation(info.FullName);
                            // Blocks the UI thread for 50 ms after the open call and before the
                            // progress bar is stopped.
                            Thread.Sleep(50);
                        }
                        else
                        {
                            if (RPMMessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.VoiceAnnunciation, true);
                                this.LoadVoiceAnnunciation();
                            }
                        }
                    }

                    // Runs for every tab after the open branch, including when no bar was shown.
                    ProgressBar.StopProgressbar();
                }

                if (e.AddedItems.Count > 0 && e.AddedItems[0].ToString() == "Write Selected")
                {
                    if (this.currentTab == RecentTab.Personality)
                    {
                        // The same 10-personality cap applies before opening files for writing.
                        // The second argument true is what sets this call apart from the plain
                        // open above.
                        if (IsPersonalityAlreadyOpened(this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Cast<DataRecord>().Select(a => a.Cells[1].Value.ToString()).ToList()))
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                            return;
                        }

                        ProgressBar.ShowProgressBar("Opening Personalities");

                        foreach (Record item in this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records)
                        {
                            string filePath = ((DataRecord)item).Cells[1].Value.ToString();
                            RPMShellView.model.OpenPeronality(filePath, true);
                        }

                        ProgressBar.StopProgressbar();
                    }
                    else if (this.currentTab == RecentTab.UserProfile)
                    {
                        // The user profile cap is also 10. Files already open do not count against
                        // it.
                        if (IsUserProfileAlreadyOpened(this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Cast<DataRecord>().Select(a => a.Cells[1].Value.ToString()).ToList()))
                        {
                            RPMMessageBox.Show(Translate.Translate("OpenedUPMaxLimit").ToString());
                            return;
                        }

                        this.LoadUserProfileinTab(e.AddedItems[0].ToString());
                        ProgressBar.StopProgressbar();
                    }
                    else if (this.currentTab == RecentTab.VoiceAnnunciation)
                    {
                        // The text passed here is "Write Selected", which matches the literal
                        // LoadVoiceAnnunciationinTab compares against. That method therefore also
                        // activates the radio operations screen for the file.
                        this.LoadVoiceAnnunciationinTab(e.AddedItems[0].ToString());
                        ProgressBar.StopProgressbar();
                    }
                }
            }
            catch
            {
                // Also stops a bar left running when an open call threw partway through a
                // multi-file loop.
                ProgressBar.StopProgressbar();
            }
        }

        private void BtnAllHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the compiled HTML help file through the Windows Forms help API with no parent
            // control.
            System.Windows.Forms.Help.ShowHelp(null, CommonFunctionalities.HelpFilePath("RPM2.chm"));
        }

        private void BtnDuplicate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens a copy of each selected personality. The cap check counts every selected
                // row, even ones already open. For example, 8 open plus 3 selected gives 11 > 10,
                // so the message is shown and nothing is copied.
                if (this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Count > 0)
                {
                    if (RPMShellView.model.OpenedPersCount + this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Count > 10)
                    {
                        RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                        return;
                    }

                    foreach (Record item in this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records)
                    {
                        string filePath = ((DataRecord)item).Cells[1].Value.ToString();
                        FileInfo info = new FileInfo(filePath);
                        // Files are handled one at a time. A failed copy shows a warning and the
                        // loop goes on with the next row. A missing file asks Yes/No, and Yes
                        // removes it from the recent list and refills the grids.
                        if (info.Exists)
                        {
                            try
                            {
                                RPMShellView.model.OpenCopyPeronality(filePath);
                                RPMShellView.BrowsePersonliaty(true, new List<string>() { filePath });
                            }
                            catch (Exception)
                            {
                                RPMMessageBox.Show(Translate.Translate("HomeViewInvalidPersonality").ToString(), "Warning", MessageBoxButton.OK);
                            }
                            // Forces a layout pass after each file so the newly opened copy is
                            // measured before the next one is handled.
                            this.UpdateLayout();
                        }
                        else
                        {
                            if (RPMMessageBox.Show(Translate.Translate("FileNotFound").ToString(), "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.Personality, true);
                                LoadData();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                RPMMessageBox.Show(Translate.Translate("HomeViewInvalidPersonality").ToString(), "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes this instance. It detaches the hyperlink
        /// handler and leaves the other subscriptions made in the constructor in place.
        /// </summary>
        ~HomeView()
        {
            this.RecentPersonalityUserProfileDataGrid.HyperlinkClick -= RecentPersonalityDataGrid_HyperlinkClick;
        }

        /// <summary>
        /// This Event is to OpenFile the selected row item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecentPersonalityDataGrid_HyperlinkClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Blocks once the open count has reached CommonFunctionalities.MaxPersCount. The check
            // uses >=, so at the maximum a single click is refused. The path comes from the
            // clicked row's Cells[1], and its existence is not checked before opening.
            if (RPMShellView.model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
            {
                RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                return;
            }

            string fileName = ((CellValuePresenter)sender).Record.Cells[1].Value.ToString(); 
            ProgressBar.ShowProgressBar("Opening " + fileName + " Personality");
            RPMShellView.model.OpenPeronality(fileName);

            ProgressBar.StopProgressbar();
            this.UpdateLayout();
        }

        private void RecentDataDeleteHandler(object sender, RoutedEventArgs e)
        {
            List<string> selectedRecordsFilePath = new List<string>();
            // Collects the Name of each selected row's data item from the grid of the current tab.
            // These names are what RemoveFiles receives as the files to drop.
            foreach (Record item in (this.currentTab == RecentTab.VoiceAnnunciation ? this.RecentVADataGrid : this.RecentPersonalityUserProfileDataGrid).xamDataGrid1.SelectedItems.Records)
            {
                selectedRecordsFilePath.Add(((RecentFileData)((DataRecord)item).DataItem).Name);
            }

            // The same delete button serves all three lists, so the file type passed to
            // RemoveFiles comes from currentTab. LoadRecentData then refills the visible list.
            if (this.currentTab == RecentTab.UserProfile)
            {
                RPMShellView.RecentFilesManager.RemoveFiles(selectedRecordsFilePath, RecentFilesManager.FileType.UserProfile, true);
            }
            else if (this.currentTab == RecentTab.VoiceAnnunciation)
            {
                RPMShellView.RecentFilesManager.RemoveFiles(selectedRecordsFilePath, RecentFilesManager.FileType.VoiceAnnunciation, true);
            }
            else if (this.currentTab == RecentTab.Personality)
            {
                RPMShellView.RecentFilesManager.RemoveFiles(selectedRecordsFilePath, RecentFilesManager.FileType.Personality, true);
            }

            this.LoadRecentData();
        }

        private void CodeDataGrid_ToolBarsButtonClick(object sender, RoutedEventArgs e)
        {
            // The grid raises this event with the pressed button's ButtonNames value as the
            // sender. A sender that is not a boxed ButtonNames makes the cast throw
            // InvalidCastException.
            RPMDataGrid.ButtonNames val = (RPMDataGrid.ButtonNames)sender;
            if (val == RPMDataGrid.ButtonNames.BtnBrowse)
            {
                RPMShellView.BrowseCode();
            }
        }

        private void OpenCopyPers(object sender, RoutedEventArgs e)
        {
            // Acts only on the Personality tab; on the other tabs the click does nothing. The cap
            // check uses >= against MaxPersCount, like the hyperlink click.
            if (this.currentTab == RecentTab.Personality)
            {
                if (RPMShellView.model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                {
                    RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                    return;
                }

                RPMShellView.BrowsePersonliaty(true);
            }
        }
      
        private void RecentPersonalityDataGrid_ToolBarsButtonClick(object sender, RoutedEventArgs e)
        {
            RPMDataGrid.ButtonNames val = (RPMDataGrid.ButtonNames)sender;
            if (val == RPMDataGrid.ButtonNames.BtnBrowse)
            {
                // Browse opens the personality file dialog when under the cap. On the User Profile
                // tab it opens the profile dialog with the current number of open profiles.
                if (this.currentTab == RecentTab.Personality)
                {
                    if(RPMShellView.model.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                    {
                        RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                        return;
                    }

                    RPMShellView.BrowsePersonliaty();
                }
                else if(this.currentTab == RecentTab.UserProfile)
                {
                    RPMShellView.OpenUserProfile(RPMShellView.model.OpenedUPCount);
                }
            }
        }

        private void RecentVADataGrid_ToolBarsButtonClick(object sender, RoutedEventArgs e)
        {
            // Browse on the VA grid starts the shell's VA browsing and passes the number of VA
            // configurations already open.
            RPMDataGrid.ButtonNames val = (RPMDataGrid.ButtonNames)sender;
            if (val == RPMDataGrid.ButtonNames.BtnBrowse && sender != null)
            {
                RPMShellView.BrowseVoiceAnnunciation(RPMShellView.model.OpenedVACCount);
            }
        }

        private void SetProductData()
        {
            try
            {
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // The version label is the translated "Version" text, then the product version,
                // then the file version in parentheses, all from the executing assembly's file.
                ProductVersion.Content = TranslationManager.Instance.TranslationProvider.Translate("Version").ToString() + fileVersion.ProductVersion + "(" + fileVersion.FileVersion + ")";
                object[] appAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // The product name comes from the entry assembly's AssemblyProductAttribute.
                // Without that attribute the label keeps its XAML content. The catch below
                // rethrows unchanged, so any failure here leaves the constructor.
                if (appAttributes.Length != 0)
                {
                    ProductName.Content = (appAttributes[0] as AssemblyProductAttribute).Product;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Moves legacy recent lists from application settings into the recent files manager.
        /// Personality paths are read with LoadPersonalityInfo and added, and then the settings
        /// list is cleared. The code file settings list is cleared without being imported. Other
        /// file types skip the switch, but settings are still saved and the manager reloaded.
        /// </summary>
        private void LoadRecentFilesFromSettings(RecentFilesManager.FileType fileType)
        {
            PersonalityMRUFileData data = null;
            switch (fileType)
            {
                case RecentFilesManager.FileType.Personality:
                    foreach (string personalityPath in Settings.Default.RecentPersFiles)
                    {
                        // The entry is built only after this check, so empty or whitespace paths
                        // are neither read nor added.
                        if (!string.IsNullOrEmpty(personalityPath) && !string.IsNullOrWhiteSpace(personalityPath))
                        {
                            // For a path ending in ".prs", LoadPersonalityInfo returns an entry
                            // with no FileName set and InComplete false.
                            data = LoadPersonalityInfo(personalityPath);
                            RPMShellView.RecentFilesManager.AddFile(data, fileType);
                        }
                    }

                    // Because the list is cleared and saved right below, later calls find nothing
                    // left to import from settings.
                    Settings.Default.RecentPersFiles.Clear();
                    break;

                case RecentFilesManager.FileType.CodePlug:
                    Settings.Default.RecentCodeFiles.Clear();
                    break;
            }

            UserSettings.SaveSettingsFile();
            // The manager is reloaded on every call, so the list returned afterwards reflects what
            // it has stored.
            RPMShellView.RecentFilesManager.Load();
            // If MRU File version is 0, old recent files are moved to new recent file manager
            if (fileType == RecentFilesManager.FileType.Personality && (int)RPMShellView.RecentFilesManager.RecentFilesVersion < 1)
            {
                // A copy walked oldest first: AddFile moves each entry to the top, so the list keeps
                // its order.
                foreach (MRUFileData item in RPMShellView.RecentFilesManager.GetRecentFiles(fileType).Reverse().ToList())
                {
                    if (!string.IsNullOrEmpty(item.FileName) && !string.IsNullOrWhiteSpace(item.FileName))
                    {
                        data = LoadPersonalityInfo(item.FileName);
                        RPMShellView.RecentFilesManager.AddFile(data, fileType);
                    }
                }
            }
        }

        private ReadOnlyCollection<MRUFileData> GetRecentFiles(RecentFilesManager.FileType fileType)
        {
            // Every read through this method runs the settings import first. LoadData,
            // LoadUserProfile, LoadVoiceAnnunciation and CheckIfPersonalityHasError each therefore
            // save settings and reload the manager on every refill.
            LoadRecentFilesFromSettings(fileType);
            return RPMShellView.RecentFilesManager.GetRecentFiles(fileType);
        }

        /// <summary>
        ///Function to load Personality Info
        /// </summary>
        /// <returns>the recent file data of the personality</returns>
        private static PersonalityMRUFileData LoadPersonalityInfo(string fileName)
        {
            // Builds a recent-list entry for a personality path and reads its incomplete flag from
            // the file when possible.
            PersonalityMRUFileData personalityData = new PersonalityMRUFileData();
            FileInfo tempFileInfo = new FileInfo(fileName);
            bool isIncompletePersonality = false;
            // Only non-".prs" files are inspected. The extension is lowercased first, so "a.PRS"
            // is also skipped and gets a default entry.
            if (tempFileInfo.Extension.ToLowerInvariant() != ".prs")
            {
                if (tempFileInfo.Exists)
                {
                    FileStream fileStream = null;
                    try
                    {
                        // FileMode.Open with no access argument asks for read/write access, so a
                        // read-only or locked file raises one of the caught exceptions. The stream
                        // then stays null and the entry gets only its name, with InComplete false.
                        fileStream = tempFileInfo.Open(FileMode.Open);
                    }
                    catch (FileNotFoundException) { } //Handling of exceptions while opening files using streams

                    catch (DirectoryNotFoundException) { }

                    catch (UnauthorizedAccessException) { }
                    catch (IOException) { }


                    if (fileStream != null)
                    {
                        int k = 0;

                        using (StreamReader reader = new StreamReader(fileStream))
                        {
                            string str = string.Empty;
                            // Reads three lines, so str ends up as the third line. If the file has
                            // fewer than three lines, ReadLine returns null and the flag stays
                            // false.
                            while (k < 3)
                            {
                                str = reader.ReadLine();
                                k++;
                            }

                            if (str != null)
                            {
                                // Parses the text after the first colon as a boolean, ignoring
                                // case. For example, "Incomplete:True" gives "True", which is
                                // true. A line with no colon has IndexOf return -1, so the whole
                                // line is parsed. Text that does not parse leaves false.
                                str = str.Substring(str.IndexOf(":") + 1);
                                bool.TryParse(str, out isIncompletePersonality);
                            }
                        }

                        personalityData.InComplete = isIncompletePersonality;
                        fileStream.Dispose();
                    }
                }

                // The name is set whenever the extension is not ".prs", even when the file is
                // missing or could not be read.
                personalityData.FileName = fileName;
            }

            return personalityData;
        }

        private void RPM2MainWindow_FileOpen(object sender, EventArgs e)
        {
            // Any file opened through the shell refreshes the personality and code lists.
            this.LoadData(true, sender);
        }

        private void HomeView_CodeAdded(object sender, EventArgs e)
        {
            // Refreshes the personality and code lists through LoadData.
            this.LoadData();
        }

        private void NameFieldClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only on a double click. The clicked row's Cells[1] holds the full path, which
            // is used both for the cap checks and for the existence test.
            if (e.ClickCount == 2)
            {
                List<string> selectedRecordsFilePath = new List<string>();
                string fileName = ((CellValuePresenter)sender).Record.Cells[1].Value.ToString();
                selectedRecordsFilePath.Add(fileName);
                FileInfo info = new FileInfo(((CellValuePresenter)sender).Record.Cells[1].Value.ToString());
                
                if (currentTab == RecentTab.Personality)
                {
                    // Unlike the other tabs, this cap check is skipped when the shell has no model
                    // yet.
                    if (RPMShellView.model != null && IsPersonalityAlreadyOpened(selectedRecordsFilePath))
                    {
                        RPMMessageBox.Show(Translate.Translate("OpenedPersMaxLimit").ToString());
                        return;
                    }

                    if (info.Exists)
                    {
                        ProgressBar.ShowProgressBar("Opening " + info.Name + " Personality");
                        RPMShellView.model.OpenPeronality(info.FullName);
                        ProgressBar.StopProgressbar();

                        // The error flag is appended to the path after a semicolon. For example,
                        // an incomplete "a.xyz" is passed as "...\a.xyz;1" and a complete one as
                        // "...\a.xyz;0".
                        int hasError = CheckIfPersonalityHasError(info);
                        RPMShellView.BrowsePersonliaty(false, new List<string>() { info.FullName + ";" + hasError });
                    }
                    else
                    {
                        // A missing personality is not opened. OK removes it from the recent list
                        // and refills the grids.
                        if (RPMMessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.Personality, true);
                            this.LoadData();
                        }
                    }
                }
                else if (currentTab == RecentTab.UserProfile)
                {
                    // The user profile cap is 10, and a path already open never triggers it.
                    if (IsUserProfileAlreadyOpened(new List<string>() { ((CellValuePresenter)sender).Record.Cells[1].Value.ToString() }))
                    {
                        RPMMessageBox.Show(Translate.Translate("OpenedUPMaxLimit").ToString());
                        return;
                    }

                    if (info.Exists)
                    {
                        ProgressBar.ShowProgressBar("Opening " + info.Name + " User Profile");
                        RPMShellView.model.OpenUserProfile(info.FullName);
                        ProgressBar.StopProgressbar();
                    }
                    else
                    {
                        if (RPMMessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.UserProfile, true);
                            LoadUserProfile();
                        }
                    }
                }
                else if (currentTab == RecentTab.VoiceAnnunciation)
                {
                    // The VA cap is 5. For example, 5 open plus one new path gives 6 > 5 and shows
                    // the limit message, while a path already open is let through.
                    if (IsVAAlreadyOpened(new List<string>() { ((CellValuePresenter)sender).Record.Cells[1].Value.ToString() }))
                    {
                        RPMMessageBox.Show(Translate.Translate("OpenedVAMaxLimit").ToString());
                        return;
                    }


                    if (info.Exists)
                    {
                        ProgressBar.ShowProgressBar("Opening " + info.Name + " " + Translate.Translate("VoiceAnnuncitionConfiguration").ToString());
                        RPMShellView.model.OpenVoiceAnnunciation(info.FullName);
                        // Blocks the UI thread for 50 ms after the open call and before the
                        // progress bar is stopped.
                        Thread.Sleep(50);
                        ProgressBar.StopProgressbar();
                    }
                    else
                    {
                        if (RPMMessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.VoiceAnnunciation, true);
                            this.LoadVoiceAnnunciation();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1 when the recent personality list has an entry whose name exactly equals the
        /// file's full path and is marked incomplete, and 0 otherwise. The comparison is
        /// case-sensitive. Reading the list goes through GetRecentFiles, so the settings import and
        /// manager reload run here too.
        /// </summary>
        private int CheckIfPersonalityHasError(FileInfo info)
        {
            foreach (MRUFileData mRUFileData in GetRecentFiles(RecentFilesManager.FileType.Personality))
            {
                if (mRUFileData.FileName == info.FullName && (mRUFileData as PersonalityMRUFileData).InComplete)
                {
                    return 1;
                }
            }
            return 0;
        }

        private void btnTips_Click(object sender, RoutedEventArgs e)
        {
            // Each help button activates its dock pane by a fixed pane name.
            this._ObjectDockManager.ActivatePanes("HelpfulTips");
        }
        private void btnHowI_Click(object sender, RoutedEventArgs e)
        {
            this._ObjectDockManager.ActivatePanes("HowDoI");
        }
        private void btnSysScanOp_Click(object sender, RoutedEventArgs e)
        {
            this._ObjectDockManager.ActivatePanes("SystemScanOption");
        }

        private void btnAllHelp_Click(object sender, RoutedEventArgs e)
        {
        }


        private void RecentTabPersonalityClick(object sender, RoutedEventArgs e)
        {
            // All three tab buttons are unchecked and then the chosen one is checked, so exactly
            // one tab appears selected.
            var tabs = new[] { btnPersoanlityRecentData, btnUserProfileRecentData, btnVoiceAnnunciationRecentData };
            Array.ForEach(tabs, tab => tab.IsChecked = false);

            currentTab = RecentTab.Personality;
            btnPersoanlityRecentData.IsChecked = true;
            btnNewPersCreate.Content = Translate.Translate("NewPersCreate").ToString();
            // The copy button's text is set here, but LoadRecentData shows that button only on the
            // Personality tab.
            btnOpenCopyOfPers.Content = Translate.Translate("OpenCopyOfPers").ToString();
            lblRecentHeader.Content = Translate.Translate("Personality").ToString();
            lblRecentTitle.Content = Translate.Translate("RecentPers").ToString();
            this.LoadRecentData();
        }
        private void RecentTabUserProfileClick(object sender, RoutedEventArgs e)
        {
            var tabs = new[] { btnPersoanlityRecentData, btnUserProfileRecentData, btnVoiceAnnunciationRecentData };
            Array.ForEach(tabs, tab => tab.IsChecked = false);

            currentTab = RecentTab.UserProfile;
            btnUserProfileRecentData.IsChecked = true;
            // The user profile tab does not change the copy button's text, because LoadRecentData
            // keeps that button collapsed on this tab.
            btnNewPersCreate.Content = Translate.Translate("NewUserProfileCreate").ToString();
            lblRecentHeader.Content = Translate.Translate("UserProfile").ToString();
            lblRecentTitle.Content = Translate.Translate("RecentUserProfile").ToString();
            this.LoadRecentData();
        }

        private void RecentTabVAClick(object sender, RoutedEventArgs e)
        {
            var tabs = new[] { btnPersoanlityRecentData, btnUserProfileRecentData, btnVoiceAnnunciationRecentData };
            Array.ForEach(tabs, tab => tab.IsChecked = false);

            currentTab = RecentTab.VoiceAnnunciation;
            btnVoiceAnnunciationRecentData.IsChecked = true;
            btnNewPersCreate.Content = Translate.Translate("NewVACreate").ToString();
            btnOpenCopyOfPers.Content = Translate.Translate("OpenCopyOfVA").ToString();
            lblRecentHeader.Content = Translate.Translate("VoiceAnnunciation").ToString();
            lblRecentTitle.Content = Translate.Translate("RecentVA").ToString();
            this.LoadRecentData();
        }

        private void LoadUserProfile()
        {
            // Builds rows of path, file name, creation time, last write time and incomplete flag
            // for each user profile that still exists. Entries are read as UserProfileMRUData, and
            // blank names are skipped.
            List<UserProfileFileData> recentFileInfo = new List<UserProfileFileData>();
            UserProfileMRUData recentData = null;
            var recentFiles = GetRecentFiles(RecentFilesManager.FileType.UserProfile);
            List<string> removeFileList = new List<string>();
            foreach (MRUFileData item in recentFiles)
            {
                recentData = (item as UserProfileMRUData);
                if (!string.IsNullOrEmpty(recentData.FileName) && !string.IsNullOrWhiteSpace(recentData.FileName))
                {
                    FileInfo tempFile = new FileInfo(recentData.FileName);
                    if (tempFile.Exists)
                    {
                        recentFileInfo.Add(new UserProfileFileData(recentData.FileName, Path.GetFileName(recentData.FileName), tempFile.CreationTime, tempFile.LastWriteTime, recentData.InComplete));
                    }
                    else
                    {
                        removeFileList.Add(recentData.FileName);
                    }
                }
            }

            // Missing files are gathered during the loop and removed only after it ends, so the
            // list being walked is not changed while it is enumerated. The result then replaces
            // the data source of the grid shared with personalities.
            RPMShellView.RecentFilesManager.RemoveFiles(removeFileList, RecentFilesManager.FileType.UserProfile, true);
            removeFileList = null;
            this.RecentPersonalityUserProfileDataGrid.DataSource = recentFileInfo;
        }

        private void LoadVoiceAnnunciation()
        {
            // Builds the same kind of rows for voice annunciation files, with the stored ILBC
            // count in place of the incomplete flag. Missing files are removed from the recent
            // list after the loop.
            List<VoiceAnnunciationFileData> recentFileInfo = new List<VoiceAnnunciationFileData>();
            VACMRUFileData recentData = null;
            var recentFiles = GetRecentFiles(RecentFilesManager.FileType.VoiceAnnunciation);
            List<string> removeFileList = new List<string>();
            foreach (MRUFileData item in recentFiles)
            {
                recentData = (item as VACMRUFileData);
                if (!string.IsNullOrEmpty(recentData.FileName) && !string.IsNullOrWhiteSpace(recentData.FileName))
                {
                    FileInfo tempFile = new FileInfo(recentData.FileName);
                    if (tempFile.Exists)
                    {
                        recentFileInfo.Add(new VoiceAnnunciationFileData(recentData.FileName, Path.GetFileName(item.FileName), tempFile.CreationTime, tempFile.LastWriteTime, recentData.ILBCCount));
                    }
                    else
                    {
                        removeFileList.Add(recentData.FileName);
                    }
                }
            }

            RPMShellView.RecentFilesManager.RemoveFiles(removeFileList, RecentFilesManager.FileType.VoiceAnnunciation, true);
            removeFileList = null;
            this.RecentVADataGrid.DataSource = recentFileInfo;
        }

        private void LoadUserProfileinTab(string cmbBoxValue)
        {
            // Works only on the first selected row. A missing file asks through the standard WPF
            // message box whether to drop it, and then returns without opening anything.
            if (this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems != null && this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                if (this.RecentPersonalityUserProfileDataGrid.xamDataGrid1.SelectedItems.Records[0] is DataRecord selectedRow)
                {
                    FileInfo info = new FileInfo(selectedRow.Cells[1].Value.ToString());
                    if (!info.Exists)
                    {
                        if (MessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.UserProfile, true);
                            LoadUserProfile();
                        }

                        return;
                    }

                    ProgressBar.ShowProgressBar(Translate.Translate("OpeningUP").ToString() + info.Name);
                    RPMShellView.model.OpenUserProfile(info.FullName);
                    // For a write, every open profile view model whose Name equals the file name
                    // without extension is checked. For example, "...\Fleet.xml" matches the name
                    // "Fleet". The radio operations screen is then activated for user profiles.
                    if (cmbBoxValue == Translate.Translate("WriteSelected").ToString())
                    {
                        string fileName = Path.GetFileNameWithoutExtension(info.FullName);
                        foreach (var item in RPMShellView.model.userProfileCollection)
                        {
                            if (item != null)
                            {
                                if (item is UserProfileViewModel itemViewModel)
                                {
                                    if (itemViewModel.Name == fileName)
                                    {
                                        itemViewModel.IsChecked = true;
                                    }
                                }
                            }
                        }

                        RPMShellView.model.ActivateRadioOperationsScreen(RadioOperationType.UserProfile);
                        RPMShellView.model.OpenedRadioTabforUserProfile();
                    }

                    ProgressBar.StopProgressbar();
                }
            }
        }

        private void LoadVoiceAnnunciationinTab(string cmbBoxValue)
        {
            // Works only on the first selected VA row. A missing file asks whether to drop it from
            // the recent list and returns.
            if (this.RecentVADataGrid.xamDataGrid1.SelectedItems != null && this.RecentVADataGrid.xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                if (this.RecentVADataGrid.xamDataGrid1.SelectedItems.Records[0] is DataRecord selectedRow)
                {
                    FileInfo info = new FileInfo(selectedRow.Cells[1].Value.ToString());
                    if (!info.Exists)
                    {
                        if (MessageBox.Show(Translate.Translate("DeleteRecentVACFile").ToString(), Translate.Translate("Warning").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            RPMShellView.RecentFilesManager.RemoveFile(info.FullName, RecentFilesManager.FileType.VoiceAnnunciation, true);
                            LoadVoiceAnnunciation();
                        }

                        return;
                    }

                    ProgressBar.ShowProgressBar("Opening Voice Annunciation: " + info.Name);
                    string fileName = info.FullName;
                    RPMShellView.model.OpenVoiceAnnunciation(fileName);
                    // This compares with the English literal, unlike the user profile variant,
                    // which compares with the translated text. A write then activates the radio
                    // operations screen for the opened file.
                    if (cmbBoxValue == "Write Selected")
                    {
                        RPMShellView.model.ActivateRadioOperationsScreen(RadioOperationType.VA);
                        RPMShellView.model.OpenedRadioTabforVoiceAnnunciation(fileName);
                    }

                    ProgressBar.StopProgressbar();
                }
            }
        }

        private void LoadRecentData(object personalitySaveObj = null)
        {
            // Everything tab-specific is collapsed first, and the icon is hidden so it keeps its
            // layout space. Only the parts of the current tab are then made visible.
            brdOpenCopyOfPers.Visibility = btnOpenCopyOfPers.Visibility = RecentPersonalityUserProfileDataGrid.Visibility = RecentVADataGrid.Visibility = Visibility.Collapsed;
            rectOpenPersonalityIcon.Visibility = Visibility.Hidden;
            if (this.currentTab == RecentTab.Personality)
            {
                // Only the Personality tab shows the open-copy button, its border and its icon,
                // and only it sets the personality help topic.
                RecentPersonalityUserProfileDataGrid.Visibility = brdOpenCopyOfPers.Visibility = rectOpenPersonalityIcon.Visibility = btnOpenCopyOfPers.Visibility = Visibility.Visible;
                LoadData(false, personalitySaveObj);
                RecentPersonalityUserProfileDataGrid.BtnBrowse.IsEnabled = true;
                RecentPersonalityUserProfileDataGrid.HelpString = "Recent_Personalities.htm";
            }
            else if(this.currentTab == RecentTab.VoiceAnnunciation)
            {
                RecentVADataGrid.Visibility = Visibility.Visible;
                // The VA branch sets no help topic on its grid.
                LoadVoiceAnnunciation();
                RecentVADataGrid.BtnBrowse.IsEnabled = true;
            }
            else if (this.currentTab == RecentTab.UserProfile)
            {
                RecentPersonalityUserProfileDataGrid.Visibility = Visibility.Visible;
                LoadUserProfile();
                RecentPersonalityUserProfileDataGrid.HelpString = "User_Profile.htm";
            }
        }

        private static bool IsPersonalityAlreadyOpened(List<string> persPathlist)
        {

            // Returns true only when opening would go past 10 personalities and at least one path
            // is not open yet (no SavePath matches). For example, 8 open plus 2 gives 10, which is
            // allowed. 9 open plus 2 gives 11, and if either path is new the result is true. If
            // both are already open, the result is false.
            if (RPMShellView.model.OpenedPersCount + persPathlist.Count > 10)
            {
                foreach (string path in persPathlist)
                {
                    if (RPMShellView.model.ListAllPersonalities.Where(a => a.SavePath == path).Count() == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsUserProfileAlreadyOpened(List<string> userProfilePathlist)
        {
            // The same rule for user profiles, matched on FilePath with a cap of 10. The cast
            // assumes every item in the collection is a UserProfileViewModel.
            if (RPMShellView.model.OpenedUPCount + userProfilePathlist.Count > 10)
            {
                foreach (string path in userProfilePathlist)
                {
                    if (RPMShellView.model.userProfileCollection.Cast<UserProfileViewModel>().Where(a => a.FilePath == path).Count() == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsVAAlreadyOpened(List<string> VAPathlist)
        {
            // The same rule for voice annunciation, matched on FilePath with a cap of 5. For
            // example, 4 open plus 1 gives 5, which is allowed.
            if (RPMShellView.model.OpenedVACCount + VAPathlist.Count > 5)
            {
                foreach (string path in VAPathlist)
                {
                    if (RPMShellView.model.vaCollection.Cast<VACViewModel>().Where(a => a.FilePath == path).Count() == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void Home_Loaded(object sender, RoutedEventArgs e)
        {
            // When the control loads, the personality grid (if its tab is current) and the code
            // grid are filled.
            LoadData();
        }

        /// <summary>
        /// The create button of the recent-files tab creates what the tab lists.
        /// </summary>
        private void CreateNewPeronality(object sender, RoutedEventArgs e)
        {
            // The view model is looked up through Caliburn.Micro for this view. The cast throws if
            // the object found is not a HomeViewModel.
            var vm = (HomeViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
            if (currentTab == RecentTab.UserProfile)
                vm.CreateNewUserProfile();
            else if (currentTab == RecentTab.VoiceAnnunciation)
                vm.CreateNewVAC();
            else
                vm.CreateNewPeronality();
        }

        /// <summary>
        /// Fills the recent personality grid (when its tab is shown) and the code file grid from
        /// the recent-files lists; files that no longer exist are dropped from the lists.
        /// </summary>
        private void LoadData(bool isFileOpen = false, object sender = null)
        {
            // The personality list is refilled only on the Personality tab, because the grid it
            // fills is also used for user profiles.
            if (currentTab == RecentTab.Personality)
            {
                var personalities = new List<PersonalityFileData>();
                var missing = new List<string>();
                foreach (MRUFileData item in GetRecentFiles(RecentFilesManager.FileType.Personality))
                {
                    // Null, empty and whitespace names are skipped and left in the manager.
                    if (string.IsNullOrWhiteSpace(item.FileName)) continue;
                    var file = new FileInfo(item.FileName);
                    // An entry that is not PersonalityMRUFileData is shown as complete, because
                    // the null-conditional falls back to false.
                    if (file.Exists)
                        personalities.Add(new PersonalityFileData(item.FileName, file.Name, file.CreationTime, file.LastWriteTime, (item as PersonalityMRUFileData)?.InComplete ?? false));
                    else
                        missing.Add(item.FileName);
                }
                // Missing files are removed only after the loop. The grid then gets the entries
                // whose files still exist.
                RPMShellView.RecentFilesManager.RemoveFiles(missing, RecentFilesManager.FileType.Personality, true);
                RecentPersonalityUserProfileDataGrid.DataSource = personalities;
            }

            var codes = new List<CodeFileData>();
            var missingCodes = new List<string>();
            // The code file list is read directly from the manager, so no settings import runs for
            // it. It is refilled on every tab.
            foreach (MRUFileData item in RPMShellView.RecentFilesManager.GetRecentFiles(RecentFilesManager.FileType.CodePlug))
            {
                if (string.IsNullOrWhiteSpace(item.FileName)) continue;
                // The type column is the extension without its dot, in uppercase. For example,
                // "plan.dat" shows "DAT", and a name with no extension shows an empty type.
                if (File.Exists(item.FileName))
                    codes.Add(new CodeFileData(item.FileName, Path.GetFileName(item.FileName), Path.GetExtension(item.FileName).TrimStart('.').ToUpperInvariant()));
                else
                    missingCodes.Add(item.FileName);
            }
            // Code files that no longer exist are removed from the recent list before the grid's
            // data source is replaced.
            RPMShellView.RecentFilesManager.RemoveFiles(missingCodes, RecentFilesManager.FileType.CodePlug, true);
            CodeDataGrid.DataSource = codes;
        }
    }
}
