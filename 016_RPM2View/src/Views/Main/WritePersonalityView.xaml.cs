/*
 * Code-behind for a screen where the user picks one personality and one or more radio connections
 * and then writes that personality to the radios. Check-box, grid-selection and list-item click
 * handlers update the fields below and the WritePersonalityViewModel's selection lists. Each of
 * these handlers ends in ValidateError, which decides whether the Write button is enabled and
 * which tooltip explains why not. Actions that belong to the whole application go to the
 * RPMShellViewModel, found by walking up the visual tree to the RPMShellView. The sample and
 * import buttons produce or load a CSV of per-radio identifiers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Caliburn.Micro;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_ViewModel;
using System.Collections.ObjectModel;
using static RPM2_Utilities.Translator;
using System.Windows.Controls;
using System.Windows;
using RPM2_Utilities.CsvHelper;
using System.Text;
using System.Windows.Input;
using System.Windows.Media;
using RPM2_Utilities;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for WritePersonalityView.xaml
    /// </summary>
    public partial class WritePersonalityView : UserControl
    {
        /// <summary>
        /// Net count of personality check boxes checked minus unchecked; ValidateError requires it
        /// to be exactly 1.
        /// </summary>
        int writeenabled = 0;
        /// <summary>
        /// Name of the most recently checked personality, used by the capacity checks; cleared on
        /// any uncheck.
        /// </summary>
        string selectedpers = "";
        /// <summary>
        /// PersonalityViewModel objects currently checked; selectedRadioTypeCompare only acts when
        /// it holds exactly one.
        /// </summary>
        List<object> selectepersobj = new List<object>();
        /// <summary>
        /// Radio type shared by all selected grid records, or "" when the selection mixes types or
        /// is empty.
        /// </summary>
        string prevcurrradio = "";
        /// <summary>
        /// While false, xamDataGrid1_SelectedItemsChanged ignores selection changes, so
        /// programmatic deselection does not revalidate each step.
        /// </summary>
        bool isrecordselcclear = true;
        /// <summary>
        /// Grid records that WriteToRadio will deselect because their radio is already full.
        /// </summary>
        List<DataRecord> selrec = new List<DataRecord>();

        public WritePersonalityView()
        {
            InitializeComponent();
            Loaded += WritePersonalityView_Loaded;
            // Class handlers fire for every ListBoxItem of that type in the application, so the
            // handler itself filters to items inside listPersonalities.
            EventManager.RegisterClassHandler(typeof(ListBoxItem), UIElement.PreviewMouseDownEvent, new RoutedEventHandler(MouseLeftButtonDownClassHandler));
            ValidateError();
        }

        void MouseLeftButtonDownClassHandler(object sender, RoutedEventArgs e)
        {
            // ContainerFromElement yields the listPersonalities item that holds the clicked
            // element, and nothing when the click was outside this list.
            if (ItemsControl.ContainerFromElement(listPersonalities,e.OriginalSource as DependencyObject) is ListBoxItem)
            {
                if (e.OriginalSource.GetType() == typeof(TextBlock))
                {
                    // The clicked TextBlock is identified by its translated caption, so "Specify"
                    // or "Entered" text opens the specify action and "Clear" text clears the item.
                    if (((TextBlock)e.OriginalSource).Text == Translate.Translate("Specify").ToString() || ((TextBlock)e.OriginalSource).Text == Translate.Translate("Entered").ToString())
                    {
                        DependencyObject parent = this;
                        // Walks up until the shell view is reached; if no RPMShellView ancestor
                        // exists, the click does nothing.
                        while ((parent = VisualTreeHelper.GetParent(parent)) != null)
                        {
                            if (parent.GetType() == typeof(RPMShellView))
                            {
                                PersonalityPanelViewModel reviewitem = (PersonalityPanelViewModel)((ListBoxItem)sender).Content;
                                RPMShellViewModel data = (RPMShellViewModel)ViewModelLocator.LocateForView(parent);
                                data.ClickSpecify(reviewitem);
                                break;
                            }
                        }
                    }
                    else if (((TextBlock)e.OriginalSource).Text == Translate.Translate("Clear").ToString())
                    {
                        // Same ancestor search as above, but routes the item to ClickClear.
                        DependencyObject parent = this;
                        while ((parent = VisualTreeHelper.GetParent(parent)) != null)
                        {
                            if (parent.GetType() == typeof(RPMShellView))
                            {
                                PersonalityPanelViewModel reviewitem = (PersonalityPanelViewModel)((ListBoxItem)sender).Content;
                                RPMShellViewModel data = (RPMShellViewModel)ViewModelLocator.LocateForView(parent);
                                data.ClickClear(reviewitem);
                                break;
                            }
                        }
                    }
                }
            }

        }

        void WritePersonalityView_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription even when Loaded fires more
            // than once.
            xamDataGrid1.RecordsInViewChanged -= xamDataGrid1_RecordsInViewChanged;
            xamDataGrid1.RecordsInViewChanged += new EventHandler<RecordsInViewChangedEventArgs>(xamDataGrid1_RecordsInViewChanged);

            // Starts with the first radio record selected so the grid never opens with an empty
            // selection.
            if (xamDataGrid1.Records.Count > 0)
            {
                xamDataGrid1.ActiveRecord = xamDataGrid1.Records[0];
                xamDataGrid1.ActiveRecord.IsSelected = true;
            }
            // The flag is false only on the first load, so PublishClear runs on later loads and is
            // skipped on the first.
            if (((WritePersonalityViewModel)ViewModelLocator.LocateForView(this))._writeEnabled)
            {
                ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).PublishClear();
            }
            ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this))._writeEnabled = true;
            // Detach-then-attach keeps the buttons from gaining duplicate handlers on repeated
            // loads.
            BtnImport.Click -= BtnImport_Click;
            BtnImport.Click += BtnImport_Click;
            BtnViewSample.MouseDown -= BtnViewSample_MouseDown;
            BtnViewSample.MouseDown += BtnViewSample_MouseDown;
        }

        void BtnViewSample_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Builds a one-row example CSV whose nine fields line up with the nine headers, as a
            // template for import.
            CsvWriter csvWriter = new CsvWriter();
            var csvFile = new CsvFile();
            csvFile.Headers.Add("Personality Name");
            csvFile.Headers.Add("ESN");
            csvFile.Headers.Add("BeOnHomeUnitID");
            csvFile.Headers.Add("ConvMDCID(Hex)");
            csvFile.Headers.Add("P25ConvMDCID(Hex)");
            csvFile.Headers.Add("P25ConvUnitID");
            csvFile.Headers.Add("P25TrunkUnitID");
            csvFile.Headers.Add("MiscIndvRSI");
            csvFile.Headers.Add("MiscRadioIpAddr");
            var dt = new CsvRecord();
            dt.Fields.Add("Name");
            dt.Fields.Add("A4***");
            dt.Fields.Add("1");
            dt.Fields.Add("1");
            dt.Fields.Add("1");
            dt.Fields.Add("1");
            dt.Fields.Add("1");
            dt.Fields.Add("1");
            dt.Fields.Add("255.255.255.255");

            csvFile.Records.Add(dt);
            // An IOException while writing, such as the file being open elsewhere, is ignored, and
            // the existing file is still opened below.
            try
            {
                csvWriter.WriteCsv(csvFile, Environment.CurrentDirectory + "\\\\Sample.csv", Encoding.Default);
            }
            catch (System.IO.IOException) { }

            // Starts Excel through COM by its class ID, shows it and opens the sample file.
            Microsoft.Office.Interop.Excel.Application oXL = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            oXL.Visible = true;
            oXL.Workbooks.Open(Environment.CurrentDirectory + "\\\\Sample.csv");
        }

        void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject parent = this;
            while ((parent = VisualTreeHelper.GetParent(parent)) != null)
            {
                if (parent.GetType() == typeof(RPMShellView))
                {
                    RPMShellViewModel data = (RPMShellViewModel)ViewModelLocator.LocateForView(parent);
                    data.ImportCSV();
                    break;
                }
            }
        }
        void xamDataGrid1_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // When the visible records change and nothing is selected, reselects the first record
            // and revalidates, keeping at least one radio selected.
            if (xamDataGrid1.SelectedItems.Records.Count == 0 && xamDataGrid1.Records.Count > 0)
            {
                xamDataGrid1.ActiveRecord = xamDataGrid1.Records[0];
                xamDataGrid1.ActiveRecord.IsSelected = true;
                ValidateError();
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Counted before any other check; the matching decrement is in CheckBox_Unchecked.
            writeenabled++;
            DependencyObject parent = this;
            // A personality with unsaved edits is offered for saving first; answering Yes saves it
            // through the shell view model while a progress bar is shown.
            if (((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsPersonalityEdited)
            {
                if (RPMMessageBox.Show(Translate.Translate("SavePersConfMsg").ToString(), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Saving Personality");
                    while ((parent = VisualTreeHelper.GetParent(parent)) != null)
                    {
                        if (parent.GetType() == typeof(RPMShellView))
                        {
                            PersonalityPanelViewModel reviewitem = (PersonalityPanelViewModel)((CheckBox)sender).DataContext;
                            RPMShellViewModel data = (RPMShellViewModel)ViewModelLocator.LocateForView(parent);
                            data.SaveCurrentPersonality(reviewitem, MessageBoxResult.Yes, "");
                            break;
                        }
                    }
                    RPM2_Utilities.ProgressBar.StopProgressbar();
                }
            }

            if (sender != null && ((PersonalityPanelViewModel)((CheckBox)sender).DataContext) != null)
            {
                // Kept so the capacity checks can tell whether the radio already holds a
                // personality of this name.
                selectedpers = ((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj.Name;
                selectepersobj.Add(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj);
                if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel))
                {
                    ((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsWriteSelected = true;
                }
                // Added only if absent, so checking the same personality twice does not duplicate
                // it in SelectedPersToWrite.
                if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel) &&
                    !((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedPersToWrite.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj))
                {
                    ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedPersToWrite.Add(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj);
                }

                // Passing the data context lets ValidateError also check the personality name for
                // a '.'.
                ValidateError(((CheckBox)sender).DataContext);
            }
            else
            {
                ((CheckBox)sender).IsChecked = false;
            }
        }

        /// <summary>
        /// Disables Write when the single checked personality does not list the selected radios'
        /// type among its SelectedRadios. It only sets the tooltip, so the final check in
        /// ValidateError, which calls it, keeps Write disabled.
        /// </summary>
        void selectedRadioTypeCompare()
        {
            bool isreexists = false;
             if (selectepersobj.Count == 1)
            {
                // Items are compared by ToString against prevcurrradio; if prevcurrradio is ""
                // because of mixed types, no item matches and the mismatch is flagged.
                foreach (var item in ((PersonalityViewModel)selectepersobj[0]).perSynop.SelectedRadios)
                {
                    if (item.ToString() == prevcurrradio)
                    {
                        isreexists = true;
                    }
                }

            } 
            if (!isreexists&& selectepersobj.Count == 1 && xamDataGrid1.SelectedItems.Records.Count!=0)
            {
                rectNameGroup.ToolTip = "The selected personality radio type does not match the selected radio's type";
                BtnWrite.IsEnabled = false;
                rectNameGroup.Visibility = System.Windows.Visibility.Visible ;
                BtnWrite.Opacity = 0.6;
            }
        }
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Rolls back the count, the stored name and the selection lists, then revalidates with
            // no personality argument, so the '.' rule is not checked.
            writeenabled--;
            selectedpers = "";
            if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel))
            {
                ((PersonalityPanelViewModel)((CheckBox)sender).DataContext).IsWriteSelected = false;
            }
            if (selectepersobj.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj))
            {
                selectepersobj.Remove(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj);
            }
            if (sender.GetType() == typeof(CheckBox) && ((CheckBox)sender).DataContext.GetType() == typeof(PersonalityPanelViewModel) &&
                ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedPersToWrite.Contains(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj))
            {
                ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedPersToWrite.Remove(((PersonalityPanelViewModel)((CheckBox)sender).DataContext).PersonalityViewModelObj);
            }

            ValidateError();
        }

        private void xamDataGrid1_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Skipped during WriteToRadio's batch deselection; only the final deselection there
            // lets this run.
            if (isrecordselcclear)
            {
                prevcurrradio = "";
                XamDataGrid dg_demo = (XamDataGrid)sender;

                int count = 0;
                ObservableCollection<RadioConnection> radiolist = new ObservableCollection<RadioConnection>();
                // Counts records whose type equals the previous record's type. For types A, A, B
                // the counts go 1, 2, 2, giving 2 of 3, so the selection is treated as mixed.
                foreach (DataRecord dr in dg_demo.SelectedItems.Records)
                {
                    if (prevcurrradio == "" || ((RadioConnection)dr.DataItem).RadioType == prevcurrradio)
                        count++;
                    radiolist.Add(((RadioConnection)dr.DataItem));
                    prevcurrradio = ((RadioConnection)dr.DataItem).RadioType;
                }
                bool isbtnenabled = true;
                if (count != dg_demo.SelectedItems.Records.Count)
                {
                    rectNameGroup.ToolTip = "Multiple radio types are not support in write operation";
                    isbtnenabled = false;
                    BtnWrite.IsEnabled = false;
                    rectNameGroup.Visibility = System.Windows.Visibility.Visible;
                    BtnWrite.Opacity = 0.6;
                    prevcurrradio = "";
                }
                ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).SelectedConns = radiolist;
                if (isbtnenabled)
                {
                    ValidateError();
                }
            }
        }

        private void WriteToRadio(object sender, RoutedEventArgs e)
        {
            selrec.Clear();
            bool isvalid = true;
            int cnt = 0;
            // Fills selrec with selected records whose radio is full and lacks this personality.
            checkifRadioReachlimit();
            if (selrec.Count > 0)
            {
                // OK drops the full radios from the selection and writes to the rest; Cancel
                // aborts the whole write.
                if (RPMMessageBox.Show(Translate.Translate("MoreThan10Personalities").ToString(),
                    Translate.Translate("RPM").ToString(), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    isvalid = true;
                    isrecordselcclear = false;
                    // Handling stays off for all but the last record. For three records, the first
                    // two are deselected silently and the third with handling on, so SelectedConns
                    // and validation are refreshed once from the final selection.
                    foreach (DataRecord dr in selrec)
                    {
                        cnt++;
                        if (cnt == selrec.Count)
                        {
                            isrecordselcclear = true;
                        }

                        dr.IsSelected = false;
                        if (isrecordselcclear)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    isvalid = false;
                }
            }
            if (isvalid)
                ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).WriteToRadio();
        }

        /// <summary>
        /// Runs only when more than one radio is selected; the single-radio case is covered in
        /// ValidateError. A block whose RadioList has exactly 10 entries is full unless one of them
        /// already has the checked personality's name, compared case-insensitively, in which case
        /// writing replaces rather than adds.
        /// </summary>
        void checkifRadioReachlimit()
        {
            selrec.Clear();
            if (xamDataGrid1.SelectedItems.Records.Count > 1)
            {
                int setid = -1;
                foreach (var item in ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).RadioConnDataBlockList)
                {
                    setid++;
                    if (item.RadioList.Count == 10)
                    {
                        bool iscntinue = true;
                        foreach (var item1 in item.RadioList)
                        {
                            if (selectedpers.ToLower() == item1.RadioName.ToLower())
                            {
                                rectNameGroup.ToolTip = "";
                                iscntinue = false;
                                break;
                            }
                        }
                        if (iscntinue)
                        {
                            isrecordselcclear = false;
                            foreach (DataRecord dr in xamDataGrid1.SelectedItems.Records)
                            {
                                // Blocks and grid records are matched by ConnectionName, so every
                                // selected record of a full connection is collected.
                                if (((RadioConnection)dr.DataItem).ConnectionName == item.ConnectionName)
                                {
                                    selrec.Add(dr);
                                }
                            }
                        }
                    }
                }
                isrecordselcclear = true;
            }
        }
        /// <summary>
        /// Applies the rules in order and stops at the first that fails, leaving its message as the
        /// tooltip. An empty tooltip after selectedRadioTypeCompare enables Write; anything else
        /// disables it, dims it to 0.6 and shows rectNameGroup carrying the message.
        /// </summary>
        void ValidateError(Object aj = null)
        {
            rectNameGroup.ToolTip = "";
            if (xamDataGrid1.SelectedItems.Records.Count == 0)
            {
                rectNameGroup.ToolTip = "At least one radio should be selected";
            }
            else if (writeenabled == 0)
            {
                rectNameGroup.ToolTip = "At least one personality should be selected";
            }
            else if (writeenabled > 1)
            {
                rectNameGroup.ToolTip = "Only one personality can be written in to radio(s) at a time";
            }
            else if (aj != null && aj.GetType() == typeof(PersonalityPanelViewModel) && ((PersonalityPanelViewModel)aj).PersonalityViewModelObj.Name.Contains("."))
            {
                rectNameGroup.ToolTip = "Selected personality should not contain '.' in-between the name";
            }
            else if (listConnection.Items.Count >= 10 && xamDataGrid1.SelectedItems.Records.Count == 1)
            {
                // With one radio holding 10 or more personalities, the write is allowed only if
                // the checked name already exists there. For example, a radio holding "FIRE"
                // accepts a checked "Fire".
                bool iscntinue = true;
                foreach (var item in ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).RadioList)
                {
                    if (selectedpers.ToLower() == item.RadioName.ToLower())
                    {
                        rectNameGroup.ToolTip = "";
                        iscntinue = false;
                        break;
                    }
                }
                if (iscntinue)
                {
                    rectNameGroup.ToolTip = "Maximum radio capacity reached: Maximim of 10 personalities can be written in to a radio ";
                }

            }
            else { rectNameGroup.ToolTip = ""; }

            // Runs after the rules above and can still set its own tooltip, which the check below
            // then turns into a disabled button.
            selectedRadioTypeCompare();

            if (rectNameGroup.ToolTip != null && rectNameGroup.ToolTip.ToString() == "")
            {

                BtnWrite.IsEnabled = true;
                rectNameGroup.Visibility = System.Windows.Visibility.Hidden;
                BtnWrite.Opacity = 1;
            }
            else
            {
                BtnWrite.IsEnabled = false;
                rectNameGroup.Visibility = System.Windows.Visibility.Visible;
                BtnWrite.Opacity = 0.6;
            }
        }
        private void DeleteRadio(object sender, RoutedEventArgs e)
        {
            // The button's Tag holds the radio identifier passed to the view model.
            Button btn = (Button)sender;
            ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).DeleteRadio(btn.Tag.ToString());
        }

        private void ActivateRadio(object sender, RoutedEventArgs e)
        {
            // As with DeleteRadio, the Tag identifies which radio to activate.
            Button btn = (Button)sender;
            ((WritePersonalityViewModel)ViewModelLocator.LocateForView(this)).ActivateRadio(btn.Tag.ToString());
        }
    }
}
