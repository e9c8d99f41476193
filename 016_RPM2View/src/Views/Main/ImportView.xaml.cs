/*
 * Drives the import preview screen: on load it finds its ImportViewModel, resets the preview state
 * and hooks the view model and grid events, and Closing unhooks each of those again. The browse
 * button picks a CSV file or, for UAS origins, an Excel file, checks that it can be opened and
 * hands it to the view model, whose scan-complete event makes ScanCompleted rebuild the grid.
 * updatasource binds the preview table, and in full-display mode it first splits the rows into
 * parent and child tables joined by their first column. The first records-in-view change after
 * binding runs UpdateDataView, which orders columns, notes mandatory columns to freeze and borders
 * empty or invalid cells. It also disables Import when mandatory data is missing or a name has
 * disallowed characters, while a header toggle and the shared expanded counter keep expand-all
 * state in step with per-record expansion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Caliburn.Micro;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using RPM2_Utilities;
using RPM2_View.Properties;
using RPM2_ViewModel;
using Application = System.Windows.Forms.Application;
using DataRecord = Infragistics.Windows.DataPresenter.DataRecord;
using Settings = RPM2_View.Properties.Settings;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for ImportView.xaml
    /// </summary>
    public partial class ImportView
    {
        /// <summary>
        /// Set in ImportView_Loaded and still null before then; Closing and the grid-building
        /// methods read it.
        /// </summary>
        ImportViewModel viewModel;
        /// <summary>
        /// Parent-layout column positions of mandatory fields, filled by UpdateDataView, pinned by
        /// SetFixedRows and emptied by ScanCompleted because the positions belong to the previous
        /// field layout.
        /// </summary>
        List<int> FreezColumnIndex = new List<int>();
        /// <summary>
        /// Same as FreezColumnIndex but for the nested child layout, FieldLayouts[1].
        /// </summary>
        List<int> childFreezColumnIndex = new List<int>();
        /// <summary>
        /// Header toggle button captured in togloaded; the expand and collapse handlers set it to
        /// checked, unchecked or indeterminate, and UpdateDataView hides it when there are no child
        /// records.
        /// </summary>
        ToggleButton tog;
        /// <summary>
        /// False means the grid was just rebound and the full styling pass is still pending:
        /// RecordsInViewChanged runs UpdateDataView once and sets it true, after which
        /// CellsInViewChanged restyles on every scroll. RecordAdding clears it and RecordAdded sets
        /// it again.
        /// </summary>
        bool initializer;
        /// <summary>
        /// Running count of expanded records that show an expansion indicator, compared against 0
        /// and the top-level record count to choose the toggle state.
        /// </summary>
        int expanded;

        #region Constructor and Form Events
        public ImportView()
        {
            InitializeComponent();
            // The view model is located only once the view is in the tree, so all wiring is
            // deferred to ImportView_Loaded.
            Loaded += ImportView_Loaded;
        }

        private void ScanGrid_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            // Records without children lose their expander, and because the expand and collapse
            // handlers count only records whose indicator is visible, such rows never change the
            // expanded counter.
            if (e.Record != null && !e.Record.HasChildren)
                e.Record.ExpansionIndicatorVisibility = Visibility.Collapsed;
        }

        private void Records_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void togloaded(object sender, RoutedEventArgs e)
        {
            // Runs when the header toggle appears; the grid starts fully expanded and the toggle
            // is shown checked to match.
            tog = (sender as ToggleButton);
            ScanGrid.FieldLayouts[0].DataPresenter.Records.ExpandAll(true);
            tog.IsChecked = true;
        }

        private void cImportView_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the toggle state to the whole grid. Expanding sets expanded to the top-level
            // record count, so per-record collapses then count down from "all expanded"; for
            // example, with 4 records, collapsing one leaves 3 and the toggle becomes
            // indeterminate.
            if ((sender as ToggleButton).IsChecked == true)
            {
                ScanGrid.FieldLayouts[0].DataPresenter.Records.ExpandAll(true);
                expanded = ScanGrid.FieldLayouts[0].DataPresenter.Records.Count;
                tog.IsChecked = true;
            }
            else
            {
                ScanGrid.FieldLayouts[0].DataPresenter.Records.CollapseAll(true);
                tog.IsChecked = false;
            }
        }

        /// <summary>
        /// Event for page Load
        /// </summary>
        /// <param name="sender"> Sender </param>
        /// <param name="e"> RoutedEvent </param>
        private void ImportView_Loaded(object sender, RoutedEventArgs e)
        {
            // The direct cast throws if the located model is not an ImportViewModel, while a null
            // result skips all of the wiring below.
            var viewManager = (ImportViewModel)ViewModelLocator.LocateForView(this);
            viewModel = viewManager;
            if (viewManager != null)
            {
                // Every subscription made here has a matching removal in Closing, so the view and
                // view model do not keep each other alive after deactivation.
                viewManager.AttemptingDeactivation += Closing;
                viewManager.ImportScanComplete += ScanCompleted;
                // Starts on the options pane with no file name and an empty preview, so a reopened
                // screen does not show a previous scan.
                viewManager.IsOptionsPreview = true;
                viewManager.IsImportPreview = false;
                viewManager.IsErrorPreview = false;
                viewManager.CSVFileName = "";
                viewManager.PreviewSource.Clear();
                ScanGrid.RecordsInViewChanged += xamDataGrid1_RecordsInViewChanged;
                ScanGrid.CellsInViewChanged += ScanGrid_CellsInViewChanged;
                ScanGrid.FieldLayoutInitialized += ScanGrid_FieldLayoutInitialized;
                ScanGrid.RecordAdding += ScanGrid_RecordAdding;
                ScanGrid.RecordAdded += ScanGrid_RecordAdded;
                ScanGrid.InitializeRecord += ScanGrid_InitializeRecord;
                // Column widths are fixed; the layout relies on column positions set by
                // UpdateDataView and SetFixedRows.
                ScanGrid.FieldSettings.AllowResize = false;
            }
        }

        /// <summary>
        /// Disable event handlers on close of screen
        /// </summary>
        /// <param name="sender">Current Object</param>
        /// <param name="closing">Deactivation Event args</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Only unhooks when loading found a view model; the DataContext is cleared either
                // way.
                if (viewModel != null)
                {
                    viewModel.AttemptingDeactivation -= Closing;
                    viewModel.ImportScanComplete -= ScanCompleted;
                    ScanGrid.RecordsInViewChanged -= xamDataGrid1_RecordsInViewChanged;
                    ScanGrid.CellsInViewChanged -= ScanGrid_CellsInViewChanged;
                    ScanGrid.FieldLayoutInitialized -= ScanGrid_FieldLayoutInitialized;
                    ScanGrid.RecordAdding -= ScanGrid_RecordAdding;
                    ScanGrid.RecordAdded -= ScanGrid_RecordAdded;
                    ScanGrid.InitializeRecord -= ScanGrid_InitializeRecord;
                    // The view model is deactivated only after the grid handlers are removed, so
                    // no grid event can reach it during teardown.
                    viewModel.ViewModelDeactivate();
                }
                DataContext = null;
            }
            catch (Exception ex)
            {
                // Any failure during teardown is logged and not rethrown, so deactivation is not
                // blocked.
                Logger.Error(Logger.ScreenType.Screen, "Import View", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Scan function complete event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanCompleted(object sender, RoutedEventArgs e)
        {
            // Resetting initializer makes the first RecordsInViewChanged after rebinding run the
            // full styling pass again.
            initializer = false;
            // Clearing the layouts lets the grid generate new ones from the new table columns, and
            // the freeze lists are cleared because their indexes point into the old layouts.
            ScanGrid.FieldLayouts.Clear();
            FreezColumnIndex.Clear();
            childFreezColumnIndex.Clear();
            updatasource();
            // Import is enabled only in full-display mode; the styling pass may disable it again
            // if mandatory cells are empty or a name is invalid.
            if (viewModel != null && viewModel.DisplayEverything)
                btnImport.IsEnabled = true;
        }

        private void exp_Loaded(object sender, RoutedEventArgs e)
        {
            //Get the underlying button
            Grid element = Infragistics.Windows.Utilities.GetDescendantFromType(sender as ExpansionIndicator, typeof(Grid), true) as Grid;
            // Paints the first Grid found inside the expansion indicator with the "background"
            // gradient resource; nothing happens if no Grid is found.
            if (element != null) element.Background = FindResource("background") as LinearGradientBrush;
        }

        private void ScanGrid_RecordAdded(object sender, RecordAddedEventArgs e)
        {
            // A completed add re-enables restyling on cell-view changes.
            initializer = true;
        }

        private void ScanGrid_RecordAdding(object sender, RecordAddingEventArgs e)
        {
            // While a record is being added, CellsInViewChanged skips restyling until RecordAdded
            // sets initializer again.
            initializer = false;
        }

        /// <summary>
        /// event handler for cellview changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanGrid_CellsInViewChanged(object sender, CellsInViewChangedEventArgs e)
        {

            // Restyles newly visible cells on scroll, but only after the first full pass has run.
            if (initializer)
                UpdateDataView();
        }

        private void ScanGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides the field at index 1 of the first layout; in full-display mode updatasource
            // places the Types column at ordinal 1.
            if (((XamDataGrid)sender).FieldLayouts != null && ((XamDataGrid)sender).FieldLayouts.Count > 0)
                ((XamDataGrid)sender).FieldLayouts[0].Fields[1].Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// update data source with Tables.
        /// </summary>
        private void updatasource()
        {
            // Full-display mode builds parent and child tables whose columns come from the import
            // detail keys; otherwise the preview table is bound as it is.
            if (viewModel != null && viewModel.DisplayEverything)
            {
                var dSet = new DataSet();

                var childData = ImportBase.GetChildDetails(viewModel.CurrentChildType);
                var parentdata = ImportBase.GetParentDetails(viewModel.CurrType);
                var parentTable = new DataTable();
                var childTable = new DataTable();
                foreach (var col in parentdata.Keys)
                    parentTable.Columns.Add(col);
                // The child table layout is Name at 0, Types at 1, then the child detail keys, so
                // the relation below joins on Name.
                if (childData != null)
                {
                    childTable.Columns.Add("Name");
                    childTable.Columns.Add("Types").SetOrdinal(1);
                    foreach (var col in childData.Keys)
                        childTable.Columns.Add(col);
                }
                // Types goes to ordinal 1 in the parent table, after the first detail key.
                parentTable.Columns.Add("Types").SetOrdinal(1);
                foreach (DataRow row in viewModel.PreviewSourceBase.Rows)
                {
                    // Column 2 of each preview row is passed through the band-split check before
                    // the row is copied.
                    row[2] = ViewModelUtilities.ValidateXL200BandSplitInImport(row[2].ToString());
                    // A row with an empty column 1 is a child row when child details exist; for
                    // example, a row with "" there goes to childTable, and a row with any text
                    // there, or any row when there are no child details, goes to parentTable.
                    if (row[1].ToString() == "" && childData != null)
                        childTable.ImportRow(row);
                    else
                        parentTable.ImportRow(row);
                }
                dSet.Tables.Add(parentTable);
                // The child table and relation are added only when there are parent rows to hang
                // children from.
                if (childData != null && parentTable.Rows.Count > 0)
                {
                    dSet.Tables.Add(childTable);
                    try
                    {
                        // Adding the relation also creates constraints, so it throws when, for
                        // example, parent key values repeat; the empty catch then leaves the
                        // tables unrelated and only parent rows are shown.
                        dSet.Relations.Add(new DataRelation("master2detail", parentTable.Columns[0], childTable.Columns[0]));
                    }
                    catch { }

                }
                // Binding a view made through DefaultViewManager lets the grid follow the relation
                // and show the child rows as the nested layout FieldLayouts[1].
                ScanGrid.DataSource = dSet.DefaultViewManager.CreateDataView(parentTable);

            }
            else
            {
                // Unbinds first so the grid releases the old view before the table is moved.
                ScanGrid.DataSource = null;
                var dSet = new DataSet();
                // A DataTable can belong to only one DataSet, so it is removed from its current
                // one before being added to the new set.
                if (viewModel.PreviewSourceBase.DataSet != null)
                    viewModel.PreviewSourceBase.DataSet.Tables.Clear();
                dSet.Tables.Add(viewModel.PreviewSourceBase);
                // Edits commit on record change or lost focus until UpdateDataView switches the
                // mode to OnUpdate.
                ScanGrid.UpdateMode = UpdateMode.OnRecordChangeOrLostFocus;
                ScanGrid.DataSource = dSet.DefaultViewManager.CreateDataView(viewModel.PreviewSourceBase);
            }
        }

        /// <summary>
        /// Toggles toggle button when record collapsed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataPresenter_RecordCollapsed(object sender, RecordCollapsedEventArgs e)
        {
            // Counts only records with a visible expander. For example, with 3 expandable records
            // all open, one collapse gives 2 and the toggle becomes indeterminate, and a third
            // collapse gives 0 and the toggle becomes unchecked.
            if (e.Record.ExpansionIndicatorVisibility == Visibility.Visible)
            {
                expanded--;
                if (expanded == 0)
                    tog.IsChecked = false;
                else if (expanded == ScanGrid.FieldLayouts[0].DataPresenter.Records.Count)
                    tog.IsChecked = true;
                else
                    tog.IsChecked = null;
            }
        }

        /// <summary>
        /// Toggles toggle button when record expanding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataPresenter_RecordExpanding(object sender, RecordExpandingEventArgs e)
        {
            // Runs before the expansion happens; for example, going from 2 to 3 of 3 records
            // expanded sets the toggle to checked.
            if (e.Record.ExpansionIndicatorVisibility == Visibility.Visible)
            {
                expanded++;
                if (expanded == 0)
                    tog.IsChecked = false;
                else if (expanded == ScanGrid.FieldLayouts[0].DataPresenter.Records.Count)
                    tog.IsChecked = true;
                else
                    tog.IsChecked = null;
            }
        }

        /// <summary>
        /// Event handler for fieldlayout intialized with some styles of gird.
        /// </summary>
        /// <param name="sender"> provides event Notifier</param>
        /// <param name="e">Field event arguments</param>
        private void ScanGrid_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            // Fires once per generated layout; once a nested layout exists, the parent header gets
            // the toggle-button prefix style and the expand and collapse counting handlers are
            // attached.
            if (ScanGrid.FieldLayouts.Count > 1)
            {
                ScanGrid.FieldLayouts[0].Settings.HeaderPrefixAreaStyle = (Style)FindResource("Headertogglebutton");
                ScanGrid.FieldLayouts[0].DataPresenter.RecordCollapsed += DataPresenter_RecordCollapsed;
                ScanGrid.FieldLayouts[0].DataPresenter.RecordExpanding += DataPresenter_RecordExpanding;
            }
            // The position of Types is found in the layout just initialized and applied to
            // FieldLayouts[0]; the column stays hidden but keeps the scan grid label and cell
            // styles.
            for (int i = 0; i < e.FieldLayout.Fields.Count; i++)
            {
                if (e.FieldLayout.Fields[i].Name == "Types")
                {
                    ScanGrid.FieldLayouts[0].Fields[i].Visibility = Visibility.Collapsed;
                    ScanGrid.FieldLayouts[0].Fields[i].Settings.LabelPresenterStyle = (Style)FindResource("ScanGridLabelStyle");
                    ScanGrid.FieldLayouts[0].Fields[i].Settings.CellValuePresenterStyle = (Style)FindResource("ScanGridCellStyle");
                    break;
                }
            }
            // Optional-column filtering runs after Types is hidden and before the child columns
            // are handled.
            ChangemIsssingColumnVisiblity();
            if (ScanGrid.FieldLayouts.Count > 1)
            {
                // For the nested layout, Name and Types are hidden; e.FieldLayout is then the
                // child layout, so the positions found match FieldLayouts[1].
                for (int i = 0; i < e.FieldLayout.Fields.Count; i++)
                {
                    if (e.FieldLayout.Fields[i].Name == "Name")
                    {
                        ScanGrid.FieldLayouts[1].Fields[i].Visibility = Visibility.Collapsed;
                        break;
                    }
                }
                for (int i = 0; i < e.FieldLayout.Fields.Count; i++)
                {
                    if (e.FieldLayout.Fields[i].Name == "Types")
                    {
                        ScanGrid.FieldLayouts[1].Fields[i].Visibility = Visibility.Collapsed;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for selected item changed to clear records and cells selections
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xdg_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            ((XamDataGrid)sender).SelectedItems.Records.Clear();
            ((XamDataGrid)sender).SelectedItems.Cells.Clear();
            ((XamDataGrid)sender).ActiveRecord = null;
        }

        /// <summary>
        /// Event handler for Preview Preview RadioButton Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb4_click(object sender, RoutedEventArgs e)
        {
            // Shows every parent field again, including Types and Name, undoing the
            // missing-optional-column filter.
            for (int i = 0; i < ScanGrid.FieldLayouts[0].Fields.Count; i++)
            {
                ScanGrid.FieldLayouts[0].Fields[i].Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Event handler for records in view changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xamDataGrid1_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Runs only for the first realized set of records after a rebind, because
            // UpdateDataView needs generated fields and records to order columns and style cells.
            if (!initializer)
            {
                UpdateDataView();
                initializer = true;
                if (ScanGrid.FieldLayouts.Count > 1)
                {
                    // Nested header and row styles apply only when a child layout exists.
                    ScanGrid.FieldLayouts[1].Settings.HeaderLabelAreaStyle = (Style)FindResource("nestedheaderlayout");
                    ScanGrid.FieldLayouts[1].Settings.DataRecordPresenterStyle = (Style)FindResource("nestedlayout");
                }
                // Must follow UpdateDataView, which fills the freeze index lists.
                SetFixedRows();
            }
        }

        /// <summary>
        /// To freez columns
        /// </summary>
        private void SetFixedRows()
        {
            // Pins mandatory columns to the left edge, and only when the grid has records.
            if (FreezColumnIndex != null && FreezColumnIndex.Count > 0 && ScanGrid.Records.Count > 0)
            {
                foreach (int index in FreezColumnIndex)
                    ScanGrid.FieldLayouts[0].Fields[index].FixedLocation = FixedFieldLocation.FixedToNearEdge;
            }
            if (childFreezColumnIndex != null && childFreezColumnIndex.Count > 0 && ScanGrid.Records.Count > 0)
            {
                // Field 2 of the child layout is also pinned when its name contains "Name".
                if (ScanGrid.FieldLayouts[1].Fields[2].Name.Contains("Name"))
                    ScanGrid.FieldLayouts[1].Fields[2].FixedLocation = FixedFieldLocation.FixedToNearEdge;
                foreach (int index in childFreezColumnIndex)
                    ScanGrid.FieldLayouts[1].Fields[index].FixedLocation = FixedFieldLocation.FixedToNearEdge;
            }
        }

        /// <summary>
        /// Reorders columns and collects freeze indexes from the import detail definitions, then
        /// queues a border style for each visible cell that is empty, tagged "empty", in a missing
        /// optional column, or a mandatory Name with disallowed characters.
        /// </summary>
        private void UpdateDataView()
        {
            var childData = ImportBase.GetChildDetails(viewModel.CurrentChildType);
            var parentdata = ImportBase.GetParentDetails(viewModel.CurrType);
            var optionalcolumn = viewModel.MissingOptionalColumns;
            // Merges the parent and child definitions for the per-cell lookup; keys must differ
            // between the two, since Dictionary.Add throws on a repeated key.
            var collectivedata = new Dictionary<string, ImportExportData>();
            int index = -1;
            foreach (var data in parentdata.Keys)
            {
                collectivedata.Add(data, parentdata[data]);
                index++;
                // Position 1 is reserved for Types. For example, keys [A, B, C] with Types at
                // field 1 place A at 0, B at 2 and C at 3.
                if (index == 1 && index < ScanGrid.FieldLayouts[0].Fields.Count && ScanGrid.FieldLayouts[0].Fields[index].Name == "Types")
                {
                    index++;
                }

                try
                {
                    // A key with no matching field makes the indexer throw; the catch skips it
                    // without adding a freeze index, but the position has already advanced.
                    if (ScanGrid.FieldLayouts[0].Fields[data].Index != index)
                        ScanGrid.FieldLayouts[0].Fields[data].Column = index;
                }
                catch
                {
                    continue;
                }
                // Mandatory parent columns are remembered once each for SetFixedRows.
                if (parentdata[data].Mandatory && !FreezColumnIndex.Contains(index)) FreezColumnIndex.Add(index);
            }
            // Child positions 0 and 1 hold Name and Types, and index is incremented before use, so
            // child keys [X, Y] go to columns 2 and 3.
            index = 1;
            if (childData != null)
            {
                foreach (var data in childData.Keys)
                {
                    collectivedata.Add(data, childData[data]);
                    index++;

                    try
                    {
                        try
                        {
                            if (ScanGrid.FieldLayouts[1].Fields[data].Index != index)
                                ScanGrid.FieldLayouts[1].Fields[data].Column = index;
                        }
                        catch
                        {
                            continue;
                        }

                        if (childData[data].Mandatory && !childFreezColumnIndex.Contains(index)) childFreezColumnIndex.Add(index);
                    }
                    catch
                    {
                    }
                }
            }
            // Only records currently realized in view are styled; later scrolling reaches the rest
            // through CellsInViewChanged.
            var recsInView = ScanGrid.GetRecordsInView(false);
            foreach (var rec in recsInView)
            {
                try
                {
                    if (tog != null)
                    {
                        // The toggle is hidden when there is no nested layout or the nested layout
                        // has no records.
                        if (ScanGrid.FieldLayouts.Count == 1)
                            tog.Visibility = Visibility.Collapsed;
                        else if (ScanGrid.FieldLayouts[1].DataPresenter.Records.Count == 0)
                            tog.Visibility = Visibility.Collapsed;
                        else
                            tog.Visibility = Visibility.Visible;
                    }

                    // For each record and each known column, valid means the column belongs to the
                    // record's own level: a parent record (non-empty Types) with a parent key, or
                    // a child record (empty Types) with a child key. valid1 means the column is a
                    // missing optional one.
                    foreach (var data in collectivedata.Keys)
                    {
                        var valid = false;
                        var valid1 = false;
                        var dataRecord = rec as DataRecord;
                        try
                        {
                            bool typesCellMissing;
                            try
                            {
                                // A record with no "Types" cell, or one that is not a DataRecord,
                                // throws or yields null here; either way typesCellMissing marks it as having no
                                // type.
                                typesCellMissing = dataRecord == null || dataRecord.Cells["Types"] == null;
                            }
                            catch
                            {
                                typesCellMissing = true;
                            }
                            if (!typesCellMissing && !String.IsNullOrEmpty(dataRecord.Cells["Types"].Value.ToString()) && parentdata.ContainsKey(data))
                            {
                                valid = true;
                            }
                            else if (!typesCellMissing && String.IsNullOrEmpty(dataRecord.Cells["Types"].Value.ToString()) && childData != null && childData.ContainsKey(data))
                                valid = true;
                            
                            if (optionalcolumn.Contains(data))
                            {
                                valid1 = true;
                                // The header of a missing optional column is highlighted on the
                                // record's own layout.
                                dataRecord.FieldLayout.Fields[data].Settings.LabelPresenterStyle = (Style)FindResource("HighlightGridLabelStyle");
                            }
                            if ((valid || valid1) && dataRecord.Cells[data] != null)
                            {
                                var value = dataRecord.Cells[data].Value.ToString();
                                // A cell already tagged "empty" is treated as empty even after a
                                // default value has been written into it, so later passes keep its
                                // border.
                                if (String.IsNullOrEmpty(value) || String.IsNullOrWhiteSpace(value) || (dataRecord.Cells[data].Tag != null && dataRecord.Cells[data].Tag.ToString() == "empty") || optionalcolumn.Contains(data))
                                {
                                    // Styling is queued at Background priority so it runs after
                                    // pending layout and render work; cells with no
                                    // CellValuePresenter yet are skipped.
                                    Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        var cvp = CellValuePresenter.FromCell((rec as DataRecord).Cells[data]);
                                        if (cvp != null)
                                        {
                                            var style = new Style(typeof(CellValuePresenter));
                                            Setter border;
                                            // Non-mandatory empty cells get an orange border; with
                                            // UseDefault, only cells of the record's own level
                                            // receive the default value, and all of them are
                                            // tagged "empty".
                                            if (!collectivedata[data].Mandatory)
                                            {
                                                if (viewModel != null && viewModel.UseDefault)
                                                {
                                                    if (valid)
                                                        dataRecord.Cells[data].Value = collectivedata[data].Defaultvalue;
                                                    dataRecord.Cells[data].Tag = "empty";
                                                }
                                                border = new Setter(BorderBrushProperty, Brushes.Orange);
                                                if (optionalcolumn.Contains(data))
                                                {
                                                    Setter borderthick;
                                                    // Missing optional columns get side borders on each
                                                    // row and a bottom border only on the last row,
                                                    // drawing one outline down the column. For a child
                                                    // record the count is taken from the parent's first
                                                    // child group; for example, with 3 children,
                                                    // VisibleIndex 2 gets the bottom border.
                                                    int childRecordCount = ScanGrid.ViewableRecords.Count;
                                                    if (rec.ParentDataRecord != null) childRecordCount = rec.ParentDataRecord.ChildRecords[0].ChildRecords.Count;
                                                    if (rec.VisibleIndex == childRecordCount - 1)
                                                    {
                                                        borderthick = new Setter(BorderThicknessProperty, new Thickness(1, 0, 1, 1));

                                                    }
                                                    else
                                                    {
                                                        borderthick = new Setter(BorderThicknessProperty, new Thickness(1, 0, 1, 0));
                                                    }
                                                    style.Setters.Add(borderthick);
                                                }
                                                else if (valid && !optionalcolumn.Contains(data))
                                                {
                                                    var borderthick = new Setter(BorderThicknessProperty, new Thickness(1, 1, 1, 1));
                                                    style.Setters.Add(borderthick);
                                                }
                                            }
                                            else
                                            {
                                                // Mandatory empty cells get a full red border and,
                                                // in full-display mode, disable Import with an
                                                // explanatory tooltip.
                                                if (viewModel != null && viewModel.UseDefault)
                                                    dataRecord.Cells[data].Tag = "empty";
                                                border = new Setter(BorderBrushProperty, Brushes.Red);
                                                var borderthick = new Setter(BorderThicknessProperty, new Thickness(1, 1, 1, 1));
                                                style.Setters.Add(borderthick);
                                                if (btnImport.IsEnabled && viewModel.DisplayEverything)
                                                {
                                                    btnImport.IsEnabled = false;
                                                    rectLoadCode.ToolTip = " Unable to import the data with mandatory fields missing";
                                                }
                                            }
                                            style.Setters.Add(border);
                                            cvp.Style = style;
                                        }
                                    }), DispatcherPriority.Background);
                                }
                                else
                                {
                                    // Non-empty cells are checked only when the column is
                                    // mandatory and UseDefault is on: a Name cell of one of the
                                    // listed types containing a disallowed character gets a red
                                    // border and disables Import.
                                    Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        var drow = rec is DataRecord ? rec as DataRecord : null;
                                        var cvp = drow == null ? null : CellValuePresenter.FromCell(drow.Cells[data]);
                                        if (cvp != null)
                                        {
                                            var style = new Style(typeof(CellValuePresenter));
                                            if (collectivedata[data].Mandatory)
                                            {
                                                Setter border;
                                                Setter borderthick;
                                                var type = dataRecord?.Cells["Types"].Value.ToString();
                                                if (viewModel != null && viewModel.UseDefault)
                                                {
                                                    // Global imports and ordinary imports use different
                                                    // sets of allowed special characters.
                                                    var allowedSplCharacters = viewModel.IsGlobalImport
                                                        ? CommonFunctionalities.AllowedSplCharsForGlobalSets
                                                        : CommonFunctionalities.AllowedSplCharsForImport;
                                                    var validName = IsValidName(value, allowedSplCharacters);
                                                    if (!string.IsNullOrEmpty(value) && (ValidateImportType(type) && data == "Name" && !validName))
                                                    {
                                                        border = new Setter(BorderBrushProperty, Brushes.Red);
                                                        borderthick = new Setter(BorderThicknessProperty, new Thickness(1, 1, 1, 1));
                                                        if (btnImport.IsEnabled && viewModel.DisplayEverything)
                                                        {
                                                            btnImport.IsEnabled = false;
                                                            rectLoadCode.ToolTip = RPM2_Utilities.Translator.Translate.Translate("UnableToImportSpecialCharacters").ToString();
                                                        }
                                                        style.Setters.Add(border);
                                                        style.Setters.Add(borderthick);
                                                        cvp.Style = style;
                                                    }
                                                }
                                                
                                            }
                                        }
                                    }), DispatcherPriority.Background);

                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // With rb1 checked, every field except Types and Name on the record's layout
                    // is made visible again.
                    if (rb1.IsChecked == true)
                    {
                        for (int i = 0; i < rec.FieldLayout.Fields.Count; i++)
                        {
                            if (rec.FieldLayout.Fields[i].Name != "Types" && rec.FieldLayout.Fields[i].Name != "Name")
                                rec.FieldLayout.Fields[i].Visibility = Visibility.Visible;
                        }

                    }
                }
                catch
                {
                }
            }
            // Later edits commit only on an explicit update.
            ScanGrid.UpdateMode = UpdateMode.OnUpdate;
        }

        private static bool ValidateImportType(string type)
        {
            // Exact, case-sensitive match against the fixed list of types whose names are
            // character-checked; any other string, or null, gives false.
            return type == "Conventional Frequency Set" || type == "P25 Group Set" ||
                   type == "Trunked Frequency Set" || type == "User Alias" ||
                   type == "User Alias List" || type == "P25 Conventional Frequency Set" ||
                   type == "Site List" || type == "Site Alias" ||
                   type == "P25 WAN List" || type == "P25 WAN" || type == "Phone Call Set"
                   || type == "Individual Call Set" || type == "EDACS IP Group Set"
                   || type == "EDACS Group Set" || type == "Default Channel IDEN";
        }
        /// <summary>
        /// Only ASCII characters that are neither letters nor digits are checked, each compared as
        /// a one-character string against the allowed list. For example, "A#1" is invalid unless
        /// "#" is listed, while characters above 127 and an empty string always pass.
        /// </summary>
        private static bool IsValidName(string value, string[] validCharacters)
        {
            var valid = true;
            foreach (var c in value)
                if (c <= 127 && !char.IsLetterOrDigit(c) && !validCharacters.Contains(c.ToString()))
                {
                    valid = false;
                    break;
                }

            return valid;
        }
        private void ChangemIsssingColumnVisiblity()
        {

            // Leaves visible only the fields named in MissingOptionalColumns, compared
            // case-insensitively, and never re-shows Types or Name. For example, with [Mode]
            // missing, the fields Name, Types, Freq and Mode end with only Mode visible; an empty
            // list changes nothing.
            if (viewModel.DisplayOptionalColumnsMissing)
            {
                foreach (var b in viewModel.MissingOptionalColumns)
                {
                    for (int i = 0; i < ScanGrid.FieldLayouts[0].Fields.Count; i++)
                    {
                        if ((b.ToLower() != ScanGrid.FieldLayouts[0].Fields[i].Name.ToLower()) && !viewModel.MissingOptionalColumns.Contains(ScanGrid.FieldLayouts[0].Fields[i].Name, StringComparer.OrdinalIgnoreCase))
                            ScanGrid.FieldLayouts[0].Fields[i].Visibility = Visibility.Collapsed;
                        else if (ScanGrid.FieldLayouts[0].Fields[i].Name != "Types" && ScanGrid.FieldLayouts[0].Fields[i].Name != "Name")
                            ScanGrid.FieldLayouts[0].Fields[i].Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Event Handler to load Import,Build Rpm, Global Edit csv from local directory and call Check Header fields method.
        /// </summary>
        /// <param name="sender">Object to notify</param>
        /// <param name="e">RoutedEvent args</param>
        private void btnCSV_BrowseClick(object sender, RoutedEventArgs e)
        {
            var curImportCsv = string.Empty;
            var checkreadable = false;
            var isUasFile = false;
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            // The default export directory is used only when session directory tracking is off,
            // and it is created if missing.
            curImportCsv = CommonFunctionalities.DefaultExportDir;

            if (!Settings.Default.TrackDirSession && !string.IsNullOrEmpty(curImportCsv))
            {
                if (!Directory.Exists(curImportCsv)) Directory.CreateDirectory(curImportCsv);
                openFileDialog.InitialDirectory = curImportCsv;
            }

            // Only these origins accept Excel workbooks as well as CSV; the others are limited to
            // CSV.
            isUasFile = viewModel.origin == Constants.ViewMainImport || viewModel.origin == Constants.ViewGlobalImportExport || viewModel.origin == Constants.ViewMainImportScan;
            if (isUasFile)
            {
                openFileDialog.Filter = "Select file |*.csv;*.xlsx;*.xls";
                openFileDialog.DefaultExt = ".csv;xlsx;xls";
            }
            else
            {
                openFileDialog.Filter = @"Select file (*.csv)|*.csv";
                openFileDialog.DefaultExt = ".csv";
            }
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog.CheckPathExists = openFileDialog.RestoreDirectory = true;

            openFileDialog.CheckPathExists = true;
            var result = openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var csvFileName1 = openFileDialog.FileName;
                var csvFilePath = Path.GetDirectoryName(openFileDialog.FileName);
                string script = string.Empty;
                // The base name is upper-cased, so the CSV path below is rebuilt from it; for
                // example, "C:\data\scan.csv" becomes "C:\data\SCAN.csv".
                csvFileName1 = Path.GetFileNameWithoutExtension(csvFileName1)?.ToUpper();
                // A name containing ".xls" also matches ".xlsx"; such files are parsed into the
                // view model's UASParser, with the progress bar shown during parsing.
                if (openFileDialog.FileName.Contains(".xls") && isUasFile)
                {
                    script = openFileDialog.FileName;
                    RPM2_Utilities.ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("UASProcessInProgress").ToString());
                    try
                    {
                        viewModel.uasParser = new UASParser(openFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // A parse failure clears the parser, logs the error, stops the progress
                        // bar and marks the file as unreadable.
                        checkreadable = true;
                        viewModel.uasParser = null;
                        Logger.Log(RPMLogType.Error, "Unable to open Excel: " + Path.GetFileName(openFileDialog.FileName), ex.Message);
                        RPM2_Utilities.ProgressBar.StopProgressbar();
                    }
                }
                else
                {
                    // Any other pick is always treated as a CSV at the rebuilt path, with a .csv
                    // extension.
                    script = csvFilePath + @"\" + csvFileName1 + ".csv";
                    var fileInfo = new FileInfo(script);
                    FileStream stream = null;
                    try
                    {
                        // Opening with FileShare.None fails when another process holds the file
                        // open; the stream is used only as this probe and is closed in finally.
                        stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                    }
                    catch (IOException)
                    {
                        checkreadable = true;
                        Logger.Log(RPMLogType.Error, "Initialize", "Not able to read the selected CSV file");
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                        }
                    }
                }
                openFileDialog.Dispose();
                // Only a readable file is stored in CSVFileName and passed to CheckHeaderFields;
                // otherwise a translated message names the file.
                if (!checkreadable)
                {
                    viewModel.CSVFileName = script;
                    viewModel.CheckHeaderFields();
                }
                else RPMMessageBox.Show(string.Format(RPM2_Utilities.Translator.Translate.Translate("UnableToProcessFileForImport").ToString(), Path.GetFileName(openFileDialog.FileName)));

            }
        }
        #endregion
    }
}
