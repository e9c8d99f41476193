using System;
using Excel = Microsoft.Office.Interop.Excel;
using RPM2_Utilities.CsvHelper;

namespace RPM2_Utilities
{
    /// <summary>
    /// Turns the first worksheet of an Excel workbook into a user-alias CSV import file. The
    /// constructor opens the workbook, ValidateHeaderFields finds the columns, and SaveAsCSV writes
    /// the CSV and then closes Excel.
    /// </summary>
    public class UASParser
    {
        /// <summary>
        /// These four COM handles are filled by OpenExcel and released together by CloseExcel, so
        /// they are only usable between those calls.
        /// </summary>
        private Excel.Application excelApplication;
        private Excel.Workbook excelWorkBook;
        private Excel.Worksheet excelSheet;
        private Excel.Range excelRange;

        private const string NameExcel = "Name";
        private const string LongNameExcel = "Description";
        private const string UnitIDExcel = "Vida User Id";

        //The default user alias name to be used if no alias in present in the file
        private const string ALIAS_DEFAULT_NAME = "UALS";

        public string ExcelFile { get; set; }
        public string CSVFileName { get; set; }

        /// <summary>
        /// Written as the first field of the list record and of every data record; callers may
        /// replace the default before calling SaveAsCSV.
        /// </summary>
        public string DefaultUserAliasList { get; set; }

        /// <summary>
        /// Column indexes are 1-based, as Excel's are; -1 means the header was not found, and
        /// SaveAsCSV then writes an empty field for that column.
        /// </summary>
        private int UnitIDPosition = -1;
        private int NamePosition = -1;
        private int LongNamePosition = -1;

        /// <summary>
        /// Excel is opened at construction, so the file must already exist and be openable; the CSV
        /// path is set only if opening succeeds.
        /// </summary>
        public UASParser(string excelFileName)
        {
            ExcelFile = excelFileName;
            DefaultUserAliasList = ALIAS_DEFAULT_NAME;
            try
            {
                OpenExcel();
                CSVFileName = CommonFunctionalities.DefaultExportDir + @"\UASImport.csv";
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public bool ValidateHeaderFields()
        {
            bool valid = false;

            // Returns false without closing Excel when no file name is set.
            if (string.IsNullOrEmpty(ExcelFile))
            {
                return valid;
            }
            try
            {
                // Scans header row 1 case-insensitively, so "NAME" matches "Name". The else-if
                // chain assigns each column to at most one of the three fields.
                for (int i = 1; i <= excelRange.Columns.Count; i++)
                {
                    if (string.Compare(UnitIDExcel, excelRange.Cells[1, i].Value, true) == 0)
                    {
                        UnitIDPosition = i;
                    }
                    else if (string.Compare(NameExcel, excelRange.Cells[1, i].Value, true) == 0)
                    {
                        NamePosition = i;
                    }
                    else if (string.Compare(LongNameExcel, excelRange.Cells[1, i].Value, true) == 0)
                    {
                        LongNamePosition = i;
                    }
                    // Until all three headers are found, a repeated header moves its position to
                    // the later column; after all three are found, the loop stops.
                    if (UnitIDPosition != -1 && NamePosition != -1 && LongNamePosition != -1)
                    {
                        valid = true;
                        break;
                    }
                }
                // One recognised header is enough for the sheet to pass, so a sheet with only
                // "Description" is accepted.
                if (UnitIDPosition != -1 || NamePosition != -1 || LongNamePosition != -1)
                {
                    valid = true;
                }
                if (!valid)
                {
                    // Excel stays open on success because SaveAsCSV still reads excelRange.
                    CloseExcel();
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and reported as false, not thrown, after Excel is closed.
                valid = false;
                CloseExcel();
                Logger.Log(RPMLogType.Error, @"Unable to process the file : " + ExcelFile, exception.Message.ToString());
            }
            return valid;
        }

        public void SaveAsCSV()
        {
            try
            {
                CsvWriter csvWriter = new CsvWriter();
                CsvFile csvFile = new CsvFile();
                CsvRecord csvRecord = null;
                // Header order is Name, Type, UserAliasName, LngName, Unitid. Each data record
                // fills them with the list name, an empty type, the sheet's Name, Description and
                // unit ID.
                csvFile.Headers.Add(Translator.Translate.Translate(NameExcel).ToString());
                csvFile.Headers.Add(Translator.Translate.Translate("Type").ToString());
                csvFile.Headers.Add(Translator.Translate.Translate("UserAliasName").ToString());
                csvFile.Headers.Add(Translator.Translate.Translate("LngName").ToString());
                csvFile.Headers.Add(Translator.Translate.Translate("Unitid").ToString());

                // The first record declares the alias list itself and has only two fields: the
                // list name and the translated "UserAlias" type.
                csvRecord = new CsvRecord();
                csvRecord.Fields.Add(DefaultUserAliasList);
                csvRecord.Fields.Add(Translator.Translate.Translate("UserAlias").ToString());
                csvFile.Records.Add(csvRecord);

                // Row 1 holds headers, so rows 2..count are data. If MaxUserAliasCount is 100 and
                // the range has 250 rows, count is 101, giving 100 records.
                int count = excelRange.Rows.Count > CommonFunctionalities.MaxUserAliasCount ? CommonFunctionalities.MaxUserAliasCount + 1 : excelRange.Rows.Count;
                for (int row = 2; row <= count; row++)
                {
                    csvRecord = new CsvRecord();
                    csvRecord.Fields.Add(DefaultUserAliasList);
                    csvRecord.Fields.Add(string.Empty);
                    //Name
                    csvRecord.Fields.Add(NamePosition != -1 && !string.IsNullOrEmpty(Convert.ToString((object)excelRange.Cells[row, NamePosition].Value)) ? Convert.ToString((object)excelRange.Cells[row, NamePosition].Value) : string.Empty);
                    //Lng Name
                    csvRecord.Fields.Add(LongNamePosition != -1 && !string.IsNullOrEmpty(Convert.ToString((object)excelRange.Cells[row, LongNamePosition].Value)) ? Convert.ToString((object)excelRange.Cells[row, LongNamePosition].Value) : string.Empty);
                    //Unit ID
                    if (UnitIDPosition != -1 && !string.IsNullOrEmpty(Convert.ToString((object)excelRange.Cells[row, UnitIDPosition].Value)))
                    {
                        string unitID = Convert.ToString((object)excelRange.Cells[row, UnitIDPosition].Value);
                        // Only the text after the last colon is kept. For example, "A:12:345"
                        // gives "345", while "12345" or "A:" gives an empty field.
                        if (unitID.LastIndexOf(":") > -1 && !string.IsNullOrEmpty(unitID.Substring(unitID.LastIndexOf(":") + 1)))
                        {
                            csvRecord.Fields.Add(unitID.Substring(unitID.LastIndexOf(":") + 1));
                        }
                        else
                        {
                            csvRecord.Fields.Add(string.Empty);
                        }
                    }
                    else
                    {
                        csvRecord.Fields.Add(string.Empty);
                    }
                    csvFile.Records.Add(csvRecord);
                }

                // An existing file is removed first, and the CSV is then written as UTF-16 text.
                CommonFunctionalities.DeleteFile(CSVFileName);
                csvWriter.WriteCsv(csvFile, CSVFileName, System.Text.Encoding.Unicode);
            }
            catch (Exception exception)
            {
                Logger.Log(RPMLogType.Error, @"Unable to process the file : " + ExcelFile, exception.Message.ToString());
                throw exception;
            }
            finally
            {
                // Excel is closed whether or not writing succeeded, so each parser can save only
                // once.
                CloseExcel();
            }
        }

        public void OpenExcel()
        {
            try
            {
                // Start Excel and get Application object.
                excelApplication = new Excel.Application();
                // Set some properties
                excelApplication.Visible = false;
                // Get a new workbook.
                excelWorkBook = excelApplication.Workbooks.Open(ExcelFile,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Worksheets are 1-indexed, so this is the workbook's first sheet.
                excelSheet = (Excel.Worksheet)excelWorkBook.Worksheets[1];
                // UsedRange covers only the rectangle of cells that hold data, which bounds both
                // the header scan and the row loop.
                excelRange = excelSheet.UsedRange;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// After this call the fields refer to released COM objects, so no other method may run on
        /// this instance.
        /// </summary>
        public void CloseExcel()
        {
            // Close the doc, with save changes option.
            excelWorkBook.Close(true, Type.Missing, Type.Missing);

            // Quit excel.
            excelApplication.Quit();

            // Cleanup...release com objects...
            releaseObject(excelRange);
            releaseObject(excelSheet);
            releaseObject(excelWorkBook);
            releaseObject(excelApplication);
        }

        // Helper function to clean up pointers...
        private void releaseObject(object excelInstance)
        {
            // Failures are logged and not rethrown, so CloseExcel still releases the remaining
            // objects when one of them fails.
            try
            {
                // Release another object.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excelInstance);
                excelInstance = null;
            }
            catch (Exception exception)
            {
                Logger.Log(RPMLogType.Error, @"Unable to release excel instance : " + excelInstance,
                    exception.Message.ToString());
                excelInstance = null;
            }
        }
    }
}
