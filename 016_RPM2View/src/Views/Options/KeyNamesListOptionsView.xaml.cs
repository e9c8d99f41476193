/*
 * Code-behind for a WPF user control that edits a list of key names and key numbers. The
 * constructor hides the grid's first field and its Duplicate button, then hooks Loaded. Loaded
 * resolves the view model, registers a paste filter, clears any selection and subscribes Closing
 * to the view model's AttemptingDeactivation event. Closing unsubscribes, deactivates the view
 * model and drops the DataContext. Import replaces the list from a two-column CSV file of at most
 * 128 rows, while Export hands off to the view model of the enclosing PersonalityPanelView.
 */
using Caliburn.Micro;
using Microsoft.Win32;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;
using RPM2_View.Views.Personality;
using RPM2_ViewModel;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for KeyNamesListOptionsView.xaml
    /// </summary>
    public partial class KeyNamesListOptionsView : UserControl
    {

        /// <summary>
        /// Set in Loaded; Closing falls back to the event sender when this is still null.
        /// </summary>
        KeyNamesListOptionsViewModel vmKeyNameList;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyNamesListOptionsView"/> class.
        /// </summary>
        public KeyNamesListOptionsView()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(KeyNamesListOptionsView_Loaded);
            KeyNamesListGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
            KeyNamesListGrid.BtnDuplicate.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Handles the Click event of the BtnImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            DataTable csvData = null;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSV files (*.csv)|*.csv";

            // If the default directory is set but missing, it is created so the dialog can open
            // there; an empty value leaves the initial directory empty.
            string default_exposrt_dir = "";

            default_exposrt_dir = CommonFunctionalities.DefaultExportDir;

            if (!string.IsNullOrEmpty(default_exposrt_dir) && !Directory.Exists(default_exposrt_dir))
            {
                Directory.CreateDirectory(default_exposrt_dir);

            }
            dlg.InitialDirectory = default_exposrt_dir;

            Nullable<bool> result = dlg.ShowDialog();
            // Process open file dialog box results 
            if (result == true)
            {
                try
                {
                    CsvReader reader = new CsvReader(dlg.FileName, Encoding.ASCII);
                    csvData = reader.ReadIntoDataTable();
                }
                catch (System.IO.IOException)
                {
                    RPMMessageBox.Show("Selected File in Use,Please close it and try again.", Translator.Translate.Translate("RPM2Header").ToString(), MessageBoxButton.OK);
                }

                // A failed read or a file with no data rows ends the import silently, leaving the
                // current list as it is.
                if (csvData != null && csvData.Rows.Count != 0)
                {
                    KeyNamesListOptionsViewModel keyNameListViewModel = (KeyNamesListOptionsViewModel)ViewModelLocator.LocateForView(this);
                    bool isValidCSVFile = true;
                    // The file is valid only with exactly two columns named "Key Name" then "Key
                    // Number" in that order; three columns fail even when both names are present.
                    if (!csvData.Columns.Contains("Key Name"))
                    {
                        isValidCSVFile = false;
                    }
                    if (csvData.Columns.Count == 2)
                    {
                        if (csvData.Columns[0].ColumnName != "Key Name") isValidCSVFile = false;
                        if (csvData.Columns[1].ColumnName != "Key Number") isValidCSVFile = false;
                    }
                    else
                    {
                        isValidCSVFile = false;
                    }
                    if (isValidCSVFile)
                    {
                        int keyNameListRowIndex = 0;
                        // The list is cleared first, so an import replaces the entries rather than
                        // adding to them, and this happens even when the row limit is then
                        // exceeded.
                        keyNameListViewModel.ClearAll();
                        // Over 128 rows gives a warning and the first 128 rows are still imported;
                        // for example, 150 rows add rows 0 to 127 and drop 22.
                        if (csvData.Rows.Count > 128)
                        {
                            RPMMessageBox.Show(Translator.Translate.Translate("KeyNamesListImportEntriesExceedMsg").ToString(), Translator.Translate.Translate("RPM").ToString(), MessageBoxButton.OK);
                        }
                        foreach (DataRow row in csvData.Rows)
                        {
                            if (keyNameListRowIndex >= 128)
                                break;
                            // Column 0 gives the name and column 1 the number, both passed as
                            // text, with the running index as the entry's position.
                            keyNameListViewModel.CreateKeyNamesListOption(row[0].ToString(), row[1].ToString(), keyNameListRowIndex);
                            keyNameListRowIndex++;
                        }
                    }
                    else
                    {
                        // Invalid headers leave the list untouched, because ClearAll runs only in
                        // the valid branch.
                        RPMMessageBox.Show(Translator.Translate.Translate("InvaidFileErr").ToString(), MessageBoxButton.OK);
                    }

                }
            }
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            // Walks up from this control to the enclosing PersonalityPanelView; if there is none,
            // or no view model is found for it, nothing is exported.
            PersonalityPanelView parentView = CommonFunctionalities.FindParent<PersonalityPanelView>(this);
            PersonalityPanelViewModel parent = null;
            if (parentView != null)
            {
                parent = (PersonalityPanelViewModel)ViewModelLocator.LocateForView(parentView);
            }
            if (parent != null)
            {
                parent.ExportClick();
            }
        }

        /// <summary>
        /// Handles the Loaded event of the KeyNamesListOptionsView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        void KeyNamesListOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            vmKeyNameList = (KeyNamesListOptionsViewModel)ViewModelLocator.LocateForView(this);
            // Removing before adding keeps a repeated Loaded event from registering the paste
            // handler twice.
            DataObject.RemovePastingHandler((KeyNamesListOptionsView)sender, PasteHandler);
            DataObject.AddPastingHandler((KeyNamesListOptionsView)sender, PasteHandler);
            RPMFocusManager.SetFocus();
            if (vmKeyNameList.SelectedKeyNamesListOption.Count > 0)
            {
                vmKeyNameList.SelectedKeyNamesListOption.Clear();
            }
            // Each Loaded subscribes Closing, and Closing removes one subscription when
            // deactivation is attempted.
            vmKeyNameList.AttemptingDeactivation += Closing;
        }
        private void Closing(object sender, DeactivationEventArgs e)
        {
            try
            {
                if (vmKeyNameList == null)
                {
                    // Covers deactivation before Loaded has run.
                    vmKeyNameList = sender as KeyNamesListOptionsViewModel;
                }

                if (vmKeyNameList != null)
                {
                    // Unsubscribing before deactivating means this instance handles only one
                    // deactivation attempt for each subscription.
                    vmKeyNameList.AttemptingDeactivation -= Closing;
                    vmKeyNameList.ViewModelDeactivate();
                    this.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure here does not stop the
                // deactivation.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Options, "Key Name List Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }

        }
        /// <summary>
        /// Based on the paste data it blocks pasting for call numbers based on the paste data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">paste data</param>
        private void PasteHandler(Object sender, DataObjectPastingEventArgs e)
        {
            // Get the string value of the clipboard.
            if (IsCallNumberType((e.DataObject.GetData(typeof(string))).ToString()) == true)
            {
                // Pastes whose text contains a comma are cancelled; for example, "Key,1" is
                // blocked and "Key1" is allowed.
                e.CancelCommand();
            }
        }
        /// <summary>
        /// For call with mask validations
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Boolean IsCallNumberType(string s)
        {
            // Any comma anywhere in the text counts.
            if (s.Contains(","))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Handles the PreviewTextInput event of the txtHangTime control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void txtHangTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input that holds any non-digit is blocked: "12" passes, "1a" is rejected, and empty
            // text has no matches and passes.
            if (Regex.Matches(e.Text, "[^0-9]").Count == 0)
                e.Handled = false;
            else
            {
                e.Handled = true;
            }
        }

        private void KeyNameControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.OemComma)
            {
                // Inside this branch the key is always the comma key, so the comma is blocked
                // unless Shift is the only modifier held; a plain comma or Ctrl+comma is blocked,
                // while Shift+comma passes.
                if (Keyboard.Modifiers != ModifierKeys.Shift || e.Key != Key.OemComma)
                {
                    e.Handled = true;
                }
            }
        }

    }
}
