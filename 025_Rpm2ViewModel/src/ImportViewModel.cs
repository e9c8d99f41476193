using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;

namespace RPM2_ViewModel
{
    /// <summary>
    /// CSV import wizard of a set, system or list screen (ImportView). The file's first row names the
    /// columns by the keys of the ImportSchema resource; column 1 ("Types") holds the element type on a
    /// parent row and is empty on the child rows that follow it. Scan previews the rows, Import checks
    /// them, reports each bad row as an ImportErrorBase and skips it, builds the good rows into a
    /// scratch personality through the screen's own AddData, and hands that personality to the
    /// screen's CompleteImport, which copies the elements in with its Duplicate path.
    /// </summary>
    public class ImportViewModel : ViewModelBase
    {
        /// <summary>True while imported elements are built and copied; the models' setters and Duplicate paths read it.</summary>
        public static bool ImportInitiated;
        /// <summary>Name conflicts overwrite the existing element when true, else the copy is renamed.</summary>
        public static bool _overwrite;

        /// <summary>Grid screen -> parent element type and child element type (null when the parent has no children).</summary>
        static readonly Dictionary<Type, Type[]> ElementTypes = new Dictionary<Type, Type[]>
        {
            { typeof(TrunkSetsGridViewModel), new[] { typeof(TrunkSetViewModel), typeof(TrunkChannelViewModel) } },
            { typeof(ConventionalSetsGridViewModel), new[] { typeof(ConvSetViewModel), typeof(ConvChannelViewModel) } },
            { typeof(P25ConvSetsGridViewModel), new[] { typeof(P25ConvSetViewModel), typeof(P25ConvChannelViewModel) } },
            { typeof(P25GroupSetGridViewModel), new[] { typeof(P25GroupSet), typeof(P25Group) } },
            { typeof(EdacsIpGroupSetGridViewModel), new[] { typeof(EdacsIpGroupSet), typeof(EdacsIpGroup) } },
            { typeof(EDACSGroupSetGridViewModel), new[] { typeof(EDACSGroupSet), typeof(EDACSGroup) } },
            { typeof(IndividualCallSetGridViewModel), new[] { typeof(IndividualCallSet), typeof(IndividualCall) } },
            { typeof(PhoneCallSetGridViewModel), new[] { typeof(PhoneCallSet), typeof(PhoneCall) } },
            { typeof(DefaultChannelIDENSetGridViewModel), new[] { typeof(IdenSetViewModel), typeof(IdenElementViewModel) } },
            { typeof(UserAliasListGridViewModel), new[] { typeof(AliasList), typeof(UserAlias) } },
            { typeof(SiteListOptionsGridViewModel), new[] { typeof(SiteList), typeof(Site) } },
            { typeof(ZonesGridViewModel), new[] { typeof(Zone), typeof(ZonesKnob) } },
            { typeof(P25WanListGridViewModel), new[] { typeof(P25NetworksViewModel), typeof(P25NetworkViewModel) } },
            { typeof(EDataConfigurationsViewModel), new[] { typeof(EDataConfiguration), null } },
            { typeof(BeOnSystemsGridViewModel), new[] { typeof(BeOnSystem), null } },
            { typeof(P25ConvSystemsGridViewModel), new[] { typeof(P25ConvSystem), null } },
            { typeof(EDACSSystemsGridViewModel), new[] { typeof(EDACSSystem), null } },
            { typeof(EDACSIPSystemsGridViewModel), new[] { typeof(EDACSIPSystem), null } },
            { typeof(MCPTTSystemsGridViewModel), new[] { typeof(MCPTTSystem), null } },
            { typeof(P25TrunkSystemsGridViewModel), new[] { typeof(P25TrunkSystem), null } },
            { typeof(ConvSystemsViewModel), new[] { typeof(ConvSystem), null } },
        };

        readonly ImportExport _target;
        readonly IDockAwareWindowManagers _importWindowManager;
        PersonalityViewModel _scratchViewModel;
        bool _isOptionsPreview = true, _isImportPreview, _isErrorPreview, _displayEverything = true, _displayOptionalColumnsMissing;
        bool _useDefault = true, _overWrite = true;
        string _csvFileName = "";

        public event RoutedEventHandler ImportScanComplete;

        public ImportViewModel() { }

        /// <summary>Import into the given screen, which must implement ImportExport; origin names the screen the import starts from.</summary>
        public ImportViewModel(object targetScreen, IDockAwareWindowManagers windowManager, string importOrigin)
        {
            _target = (ImportExport)targetScreen;
            _importWindowManager = windowManager;
            origin = importOrigin;
            Type[] types = ElementTypes[targetScreen.GetType()];
            CurrType = types[0];
            CurrentChildType = types[1];
            IsGlobalImport = targetScreen.GetType().GetProperty("IsPageGlobal")?.GetValue(targetScreen) as bool? == true;
            DisplayName = Translator.Translate.Translate("ImportCSV").ToString();
        }

        /// <summary>Opens the wizard for the screen shown, if it imports; false when it does not.</summary>
        public static bool ShowImport(object activeScreen, IDockAwareWindowManagers windowManager, string importOrigin)
        {
            if (!(activeScreen is ImportExport) || !ElementTypes.ContainsKey(activeScreen.GetType())) return false;
            var import = new ImportViewModel(activeScreen, windowManager, importOrigin);
            PersonalityViewModel pvm = PersonalityDistributor._currentPersViewModel;
            if (pvm != null) pvm.import = import;
            windowManager.ShowDialog(import, null, new Dictionary<string, object> { { "ShowInTaskbar", false } });
            if (pvm != null) pvm.import = null;
            return true;
        }

        public Type CurrType { get; set; }
        public Type CurrentChildType { get; set; }
        public string origin { get; set; }
        public UASParser uasParser { get; set; }
        public bool IsGlobalImport { get; set; }
        public List<string> MissingOptionalColumns { get; } = new List<string>();
        public System.Collections.ObjectModel.ObservableCollection<ImportErrorBase> ImportErrors { get; } = new System.Collections.ObjectModel.ObservableCollection<ImportErrorBase>();

        /// <summary>Every scanned row.</summary>
        public DataTable PreviewSource { get; private set; } = new DataTable();
        /// <summary>The rows the preview shows: all of them, or those the chosen filter selects.</summary>
        public DataTable PreviewSourceBase { get; private set; } = new DataTable();

        public string CSVFileName
        {
            get { return _csvFileName; }
            set { _csvFileName = value; NotifyOfPropertyChange(() => CSVFileName); }
        }
        public bool IsOptionsPreview { get { return _isOptionsPreview; } set { _isOptionsPreview = value; NotifyOfPropertyChange(() => IsOptionsPreview); } }
        public bool IsImportPreview { get { return _isImportPreview; } set { _isImportPreview = value; NotifyOfPropertyChange(() => IsImportPreview); } }
        public bool IsErrorPreview { get { return _isErrorPreview; } set { _isErrorPreview = value; NotifyOfPropertyChange(() => IsErrorPreview); } }
        public bool DisplayEverything { get { return _displayEverything; } set { _displayEverything = value; NotifyOfPropertyChange(() => DisplayEverything); } }
        public bool DisplayOptionalColumnsMissing { get { return _displayOptionalColumnsMissing; } set { _displayOptionalColumnsMissing = value; NotifyOfPropertyChange(() => DisplayOptionalColumnsMissing); } }

        // Radio buttons of the view, bound by name.
        public bool OverWrite { get { return _overWrite; } set { _overWrite = value; NotifyOfPropertyChange(() => OverWrite); NotifyOfPropertyChange(() => Rename); } }
        public bool Rename { get { return !_overWrite; } set { OverWrite = !value; } }
        public bool UseDefault { get { return _useDefault; } set { _useDefault = value; NotifyOfPropertyChange(() => UseDefault); NotifyOfPropertyChange(() => Empty); } }
        public bool Empty { get { return !_useDefault; } set { UseDefault = !value; } }
        public bool rb1 { get { return DisplayOptionalColumnsMissing; } set { if (value) ShowPreview(true, null); } }
        public bool rb2 { get { return !DisplayEverything && _filter == Filter.Mandatory; } set { if (value) ShowPreview(false, Filter.Mandatory); } }
        public bool rb3 { get { return !DisplayEverything && _filter == Filter.Conflict; } set { if (value) ShowPreview(false, Filter.Conflict); } }
        public bool rb4 { get { return DisplayEverything && !DisplayOptionalColumnsMissing; } set { if (value) ShowPreview(false, null); } }

        enum Filter { Mandatory, Conflict }
        Filter? _filter;

        Dictionary<string, ImportExportData> _parentSchema, _childSchema;
        Dictionary<string, ImportExportData> ParentSchema { get { return _parentSchema ?? (_parentSchema = ImportBase.GetParentDetails(CurrType)); } }
        Dictionary<string, ImportExportData> ChildSchema { get { return CurrentChildType == null ? null : _childSchema ?? (_childSchema = ImportBase.GetChildDetails(CurrentChildType)); } }

        /// <summary>
        /// Checks the chosen file's first row against the schema of the screen's elements: every
        /// mandatory column must be there; optional columns that are not are listed in
        /// MissingOptionalColumns. An Excel file is first turned into CSV by uasParser.
        /// </summary>
        public bool CheckHeaderFields()
        {
            if (uasParser != null)
            {
                if (!uasParser.ValidateHeaderFields())
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("InvalidExcel").ToString());
                    return false;
                }
                uasParser.SaveAsCSV();
                CSVFileName = uasParser.CSVFileName;
            }
            List<string> header = ReadHeader(CSVFileName);
            string missing = CheckHeader(header, ParentSchema, ChildSchema, MissingOptionalColumns);
            if (header == null || missing != null)
            {
                RPMMessageBox.Show(header == null ? Translator.Translate.Translate("InValid_CSVFile").ToString()
                                                  : Translator.Translate.Translate("ImportGiven").ToString() + " " + missing);
                CSVFileName = "";
                return false;
            }
            return true;
        }

        static List<string> ReadHeader(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            using (var reader = new CsvReader(fileName, Encoding.Default))
                return reader.ReadNextRecord() && reader.Fields.Count > 1 ? reader.Fields : null;
        }

        /// <summary>
        /// Fills missingOptional with the schema keys the header lacks; returns the first mandatory
        /// key it lacks, or null.
        /// </summary>
        public static string CheckHeader(List<string> header, Dictionary<string, ImportExportData> parent, Dictionary<string, ImportExportData> child, List<string> missingOptional)
        {
            missingOptional.Clear();
            if (header == null) return null;
            foreach (var schema in new[] { parent, child }.Where(s => s != null))
                foreach (var key in schema.Keys)
                {
                    if (header.Contains(key, StringComparer.OrdinalIgnoreCase)) continue;
                    if (schema[key].Mandatory) return key;
                    if (!missingOptional.Contains(key)) missingOptional.Add(key);
                }
            return null;
        }

        /// <summary>
        /// Reads a CSV file into a table named by its first row. Column 1, the type column, is renamed
        /// "Types" (ImportBase reads it) unless it is a key of the parent schema; repeated column names
        /// get a numeric suffix; blank lines are dropped. Columns listed in addColumns are added empty.
        /// </summary>
        public static DataTable ReadTable(string fileName, Dictionary<string, ImportExportData> parent, IEnumerable<string> addColumns)
        {
            var table = new DataTable();
            using (var reader = new CsvReader(fileName, Encoding.Default))
            {
                if (!reader.ReadNextRecord()) return table;
                for (int i = 0; i < reader.Fields.Count; i++)
                {
                    string name = i == 1 && !parent.Keys.Contains(reader.Fields[i], StringComparer.OrdinalIgnoreCase) ? "Types" : reader.Fields[i];
                    table.Columns.Add(table.Columns.Contains(name) ? name + i : name);
                }
                while (reader.ReadNextRecord())
                {
                    if (reader.Fields.All(string.IsNullOrEmpty)) continue;
                    DataRow row = table.NewRow();
                    for (int i = 0; i < table.Columns.Count; i++) row[i] = i < reader.Fields.Count ? reader.Fields[i] : "";
                    table.Rows.Add(row);
                }
            }
            foreach (string column in addColumns)
                if (!table.Columns.Contains(column)) table.Columns.Add(column);
            return table;
        }

        /// <summary>Reads the file and shows every row.</summary>
        public void btnScan()
        {
            if (string.IsNullOrEmpty(CSVFileName)) return;
            try
            {
                PreviewSource = ReadTable(CSVFileName, ParentSchema, MissingOptionalColumns);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Error, "ImportViewModel.btnScan()", ex.Message);
                RPMMessageBox.Show(string.Format(Translator.Translate.Translate("UnableToProcessFileForImport").ToString(), System.IO.Path.GetFileName(CSVFileName)));
                return;
            }
            IsOptionsPreview = false;
            IsImportPreview = true;
            IsErrorPreview = false;
            ShowPreview(false, null);
        }

        /// <summary>Shows all rows, all rows with the missing optional columns only, or the rows one filter selects.</summary>
        void ShowPreview(bool optionalMissing, Filter? filter)
        {
            _filter = filter;
            DisplayOptionalColumnsMissing = optionalMissing;
            DisplayEverything = filter == null;
            if (filter == null)
                PreviewSourceBase = PreviewSource;
            else
            {
                HashSet<string> names = filter == Filter.Conflict ? ExistingNames() : null;
                PreviewSourceBase = PreviewSource.Clone();
                foreach (DataRow row in PreviewSource.Rows)
                    if (filter == Filter.Conflict ? IsParentRow(row) && names.Contains(row[0].ToString())
                                                  : SchemaOf(row).Any(k => k.Value.Mandatory && row.Table.Columns.Contains(k.Key) && string.IsNullOrWhiteSpace(row[k.Key].ToString())))
                        PreviewSourceBase.ImportRow(row);
            }
            NotifyOfPropertyChange(() => PreviewSourceBase);
            ImportScanComplete?.Invoke(this, new RoutedEventArgs());
        }

        bool IsParentRow(DataRow row)
        {
            return CurrentChildType == null || !row.Table.Columns.Contains("Types") || row["Types"].ToString() != "";
        }

        Dictionary<string, ImportExportData> SchemaOf(DataRow row)
        {
            return (IsParentRow(row) ? ParentSchema : ChildSchema) ?? new Dictionary<string, ImportExportData>();
        }

        /// <summary>Names of the screen's elements of the imported type, gathered from its collections.</summary>
        HashSet<string> ExistingNames()
        {
            var names = new HashSet<string>();
            PropertyInfo nameProperty = CurrType.GetProperty("Name");
            foreach (PropertyInfo p in _target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)) continue;
                IEnumerable items;
                try { items = p.GetValue(_target) as IEnumerable; } catch { continue; }
                if (items != null)
                    foreach (object item in items)
                        if (CurrType.IsInstanceOfType(item)) names.Add(Convert.ToString(nameProperty?.GetValue(item)));
            }
            return names;
        }

        /// <summary>
        /// Checks every row against the schema: a mandatory cell must not be empty, and a cell of a bool,
        /// int, double or enum property must convert. A bad row is reported in errors and left out, and
        /// a bad parent row takes its child rows with it. With useDefault an empty optional cell takes
        /// the schema default. Errors read missingText or invalidText (followed by the value). Returns
        /// the good rows.
        /// </summary>
        public static DataTable ValidateRows(DataTable rows, Type parentType, Dictionary<string, ImportExportData> parent, Type childType, Dictionary<string, ImportExportData> child,
                                             bool useDefault, string missingText, string invalidText, IList<ImportErrorBase> errors)
        {
            DataTable good = rows.Clone();
            // Child rows before the first parent row have no parent to go to.
            bool skipChildren = true;
            foreach (DataRow row in rows.Rows)
            {
                bool isParent = child == null || !rows.Columns.Contains("Types") || row["Types"].ToString() != "";
                if (!isParent && skipChildren) continue;
                Dictionary<string, ImportExportData> schema = isParent ? parent : child;
                Type type = isParent ? parentType : childType;
                ImportErrorBase error = null;
                foreach (var entry in schema.Where(e => rows.Columns.Contains(e.Key)))
                {
                    string value = row[entry.Key].ToString();
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        if (entry.Value.Mandatory)
                            error = new ImportErrorBase { Name = row[0].ToString(), Field = entry.Key, Error = missingText };
                        else if (useDefault)
                            row[entry.Key] = entry.Value.Defaultvalue;
                    }
                    else if (!entry.Value.Reference && !Converts(type.GetProperty(entry.Value.Propertyname), value))
                        error = new ImportErrorBase { Name = row[0].ToString(), Field = entry.Key, Error = invalidText + ": " + value };
                    if (error != null) break;
                }
                if (isParent) skipChildren = error != null;
                if (error != null) errors.Add(error);
                else good.ImportRow(row);
            }
            return good;
        }

        /// <summary>Whether ImportBase.SetaData can set the text on the property as it converts it.</summary>
        static bool Converts(PropertyInfo property, string value)
        {
            if (property == null) return true;
            Type t = property.PropertyType;
            bool b; int i; double d;
            if (t == typeof(bool)) return bool.TryParse(value, out b);
            if (t == typeof(int)) return int.TryParse(value, out i);
            if (t == typeof(double)) return double.TryParse(value, out d);
            if (t.IsEnum)
                return t.GetFields(BindingFlags.Public | BindingFlags.Static)
                        .Any(f => (f.GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description == value);
            return true;
        }

        /// <summary>Checks the rows, imports the good ones and shows the rows left out.</summary>
        public void btnImport()
        {
            ImportErrors.Clear();
            try
            {
                DataTable good = ValidateRows(PreviewSource, CurrType, ParentSchema, CurrentChildType, ChildSchema, UseDefault,
                                              Translator.Translate.Translate("ImportErr").ToString(), Translator.Translate.Translate("InvalidErrMsg").ToString(), ImportErrors);
                if (good.Rows.Count > 0)
                    ImportRows(good);
            }
            catch (Exception ex)
            {
                Logger.Log(RPMLogType.Error, "ImportViewModel.btnImport()", ex.Message + "\n" + ex.StackTrace);
                RPMMessageBox.Show(Translator.Translate.Translate("ImportFailed").ToString());
            }
            IsImportPreview = false;
            IsErrorPreview = true;
        }

        /// <summary>
        /// Builds the rows into a scratch personality through a screen of the target's type, then has
        /// the target screen copy them in (CompleteImport duplicates with the import flag set).
        /// ImportInitiated stays set, and the scratch personality kept, until the wizard closes, since
        /// the copying ends on a worker.
        /// </summary>
        void ImportRows(DataTable rows)
        {
            ImportInitiated = true;
            _overwrite = OverWrite;
            PersonalityViewModel targetViewModel = PersonalityDistributor._currentPersViewModel;
            PersonalityModel targetModel = PersonalityDistributor._currentPersModel;
            var eventAggregator = new RPMEventAggregator();
            var errorList = new HandleErrorsPanelList();
            errorList._eventAggregator = eventAggregator;
            var scratch = new PersonalityModel(eventAggregator);
            var errPanel = new ErrorsPanelViewModel();
            errPanel.SetHandleErrorsPanelList(errorList);
            var synopsis = new PersonalitySynopsisViewModel(scratch, _importWindowManager, eventAggregator, errorList, errPanel);
            scratch.PersonalitySynopsisModel = synopsis;
            try
            {
                _scratchViewModel = new PersonalityViewModel(synopsis, errPanel, errorList, eventAggregator);
                PersonalityDistributor._currentPersModel = scratch;
                _scratchViewModel.CreateOptions(scratch, _importWindowManager);
                object screen = Activator.CreateInstance(_target.GetType());
                ImportBase.GetParentDetails(CurrType);
                ImportBase.GetChildDetails(CurrentChildType);
                ImportBase.SetaData(screen, rows);
            }
            finally
            {
                PersonalityDistributor._currentPersViewModel = targetViewModel;
                PersonalityDistributor._currentPersModel = targetModel;
            }
            _target.CompleteImport(scratch);
        }

        public void btnClearFile()
        {
            CSVFileName = "";
            uasParser = null;
            MissingOptionalColumns.Clear();
        }

        public void btnBack()
        {
            IsImportPreview = false;
            IsErrorPreview = false;
            IsOptionsPreview = true;
        }

        public void btncomplete() { TryClose(true); }
        public void btnCancel() { TryClose(false); }
        public void btnCancelScan() { TryClose(false); }
        public void btnCancelImport() { TryClose(false); }

        public override void ViewModelDeactivate()
        {
            ImportInitiated = false;
            _overwrite = false;
            PreviewSource.Clear();
            // The scratch personality is let go only now: the copying out of it ends on a worker.
            _scratchViewModel?.Dispose();
            _scratchViewModel = null;
            base.ViewModelDeactivate();
        }
    }
}
