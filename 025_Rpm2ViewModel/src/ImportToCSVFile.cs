/*
 * Imports user-chosen CSV files into personality option tables: P25 trunk frequency sets, and
 * through separate entry points the incident command sensor, appliance and seat tables and the
 * feature specific status table. The import methods ask for a path with
 * CommonFunctionalities.OpenDlg and read the file into a list of rows with
 * CsvReader_ReadingFromFile. Row 0 is treated as a header, and most importers check it against
 * translated column titles with the matching Validate...Fields method. The ICS and status
 * importers make two passes: the first checks the data rows and returns early with a message box
 * on most bad values, and only after it finishes does the second pass clear and refill the
 * view-model and model collections. Trunk-set rows are passed one at a time to the
 * baseSetViewModel of PersonalityDistributor._currentPersViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Model;
using RPM2_Utilities.CsvHelper;
using static RPM2_Utilities.Translator;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class ImportToCSVFile
    {
        /// <summary>
        /// The constructor does nothing beyond writing trace entries on entry and exit.
        /// </summary>
        public ImportToCSVFile()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportToCSVFile(void)");
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportToCSVFile(void)");
        }

        /// <summary>
        ///  This method is called on "Import To CSVFile" by user
        /// </summary>
        public void HandleImportToCSVFile(RPM2_Utilities.ViewModelEnum screenType)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "HandleImportToCSVFile(ViewModelEnum screenType)");
            // The active screen value is logged before dispatch, so the log shows which import was
            // requested even when the screen has no importer.
            Logger.Info(Logger.ScreenType.RPM, "ImportToCSVFile", "HandleImportToCSVFile(ViewModelEnum screenType)", "Current Active Screen Enum: ", screenType);

            // Chooses the importer from the active screen: the P25 WAN options and trunk common
            // options screens share ImportP25Wan, and the trunk sets screen goes to
            // ImportP25TrunkSets.
            switch (screenType)
            {
                // The two case labels fall through to one call, so both screens run exactly the
                // same import.
                case RPM2_Utilities.ViewModelEnum.P25WanOptions:
                case RPM2_Utilities.ViewModelEnum.P25TrunkCommonOptions:
                    ImportP25Wan();
                    break;

                case RPM2_Utilities.ViewModelEnum.TrunkSets:
                    ImportP25TrunkSets();
                    break;

                // Any other screen value imports nothing and shows the user nothing; the only
                // trace is this info log line.
                default:
                    Logger.Info(Logger.ScreenType.RPM, "ImportToCSVFile", "HandleImportToCSVFile(ViewModelEnum screenType)", "Invalid current active screen Enum: ", screenType);
                    break;
            }

            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "HandleImportToCSVFile(ViewModelEnum screenType)");
        }

        /// <summary>
        /// Reads selected CSV file and stores it into list of lists based on rows and columns.
        /// </summary>
        /// <param name="str">Filename with complete path</param>
        /// <returns>List< List < string>></returns>
        public List<List<string>> CsvReader_ReadingFromFile(string str)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "CsvReader_ReadingFromFile(String^ str)");
            // The result list is created before reading starts, so the method never returns null;
            // a file with no records gives an empty list.
            List<List<string>> csvInfoList = new List<List<string>>();

            // Encoding.Default is the platform's default encoding rather than a fixed one, so the
            // same file can decode differently on machines set up differently.
            CsvReader reader = new CsvReader(str, System.Text.Encoding.Default);

            // The first ReadNextRecord call happens here and the do-while then adds rows until the
            // reader reports no more, so an empty file skips the loop entirely.
            if (reader != null && reader.ReadNextRecord())
            {
                do
                {
                    // One inner list is added per record, in file order; row 0 is the header, and
                    // every importer below relies on that position.
                    csvInfoList.Add(reader.Fields);
                } while (reader.ReadNextRecord());
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "CsvReader_ReadingFromFile(String^ str)");
            return csvInfoList;
        }

        /// <summary>
        /// Validate the imported list of record/list of fields from CSV file and check the format based on table rows and sequence of the fields based on the column.
        /// </summary>
        /// <param name="fieldRecord">List<string> </param>
        /// <returns>Bool</returns>
        public bool ValidateP25WanFields(List<string> fieldRecord)
        {
            // Checks columns 0, 2 and 3 of a header row against the translations of Name,
            // WACNHxBas10 and SysIdHxBas10; column 1 is not checked. The string != is an exact
            // ordinal comparison, so the header must match the current UI language's translation
            // character for character. On the first mismatch it shows the ImportGiven text
            // followed by the offending cell and returns false without checking the remaining
            // columns. The row needs at least four fields, or indexing throws
            // ArgumentOutOfRangeException.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateP25WanFields(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("Name").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[0]);
                return false;
            }

            if (fieldRecord[2] != RPM2_Utilities.Translator.Translate.Translate("WACNHxBas10").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[2]);
                return false;
            }

            if (fieldRecord[3] != RPM2_Utilities.Translator.Translate.Translate("SysIdHxBas10").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[3]);
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateP25WanFields(List<String^>^ fieldRecord)");
            return true;
        }

        /// <summary>
        /// Reads the CSV file and populate in P25WAN grid, basically parse the fields of each row.
        /// </summary> 
        public void ImportP25TrunkSets()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSets()");

            // The trunk sets grid of the current personality decides which CSV layout is expected.
            // PersonalityDistributor._currentPersViewModel is dereferenced without a check, so it
            // must be non-null here; only a null tFSetsGridView is tolerated, and then nothing is
            // imported.
            TrunkSetsGridViewModel persGridModel = PersonalityDistributor._currentPersViewModel.tFSetsGridView;

            if (persGridModel != null)
            {
                // When ShowLimittedGridView is true the limited layout (name plus one channel per
                // row) is read, otherwise the detailed layout (name plus CcLimit).
                if (persGridModel.ShowLimittedGridView)
                {
                    ImportP25TrunkSetsLimittedGrid();
                }
                else
                {
                    ImportP25TrunkSetsDetailedGrid();
                }
            }

            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSets()");
        }

        /// <summary>
        /// Imports trunk sets for the detailed grid. Each row after the header becomes a new
        /// TrunkSetViewModel with Name from column 0 and CcLimit from column 1, and is passed to
        /// ImportP25TrunkSet on the current personality's baseSetViewModel. The header row is
        /// skipped without any validation. A null or empty path from the dialog skips the whole
        /// import. Any exception, whether from opening the file or from a short row, ends the loop
        /// and is only logged through PrintExceptions; nothing here undoes rows already passed on.
        /// </summary>
        public void ImportP25TrunkSetsDetailedGrid()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsDetailedGrid()");

            PersonalityViewModel pPersonalityViewModel = null;

            Exception exception = null;

            // OpenDlg returns the chosen path; a null or empty result is treated as a cancelled
            // dialog and nothing further happens.
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "P25 Trunk Frequency Set Detailed Grid|*.csv||");
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    if (csvDataList != null)
                    {
                        // rowCnt lets the loop recognise row 0, the header, and skip it.
                        int rowCnt = 0;
                        bool isValidRecord = true;

                        foreach (List<string> var in csvDataList)
                        {
                            // Example: a header plus three rows gives rowCnt values 0, 1, 2, 3, so
                            // ImportP25TrunkSet is called three times and the header is never
                            // imported.
                            if (rowCnt > 0 && isValidRecord)
                            {
                                TrunkSetViewModel pTrunkSet = new TrunkSetViewModel();

                                // Both columns are taken as raw strings without parsing; a row
                                // with fewer than two fields throws ArgumentOutOfRangeException,
                                // which the catch below logs, ending the import at that row.
                                pTrunkSet.Name = var[0];
                                pTrunkSet.CcLimit = var[1];

                                // The current personality is read again for every row, so each row
                                // goes to whichever personality is current when that row is
                                // processed.
                                pPersonalityViewModel = PersonalityDistributor._currentPersViewModel;
                                pPersonalityViewModel.baseSetViewModel.ImportP25TrunkSet(pTrunkSet);
                            }
                            else if (rowCnt != 0)
                            {
                                break;
                            }
                            rowCnt++;
                        }//end for
                    }
                }
                catch (Exception ex)
                {
                    // This path only logs the failure; the user gets no message box here, unlike
                    // the ICS and status imports.
                    exception = ex;
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsDetailedGrid()");
            }
        }

        /// <summary>
        /// Imports trunk sets for the limited grid, where each CSV row carries a set name and one
        /// channel. Column 0 is the set name, column 2 TxFreq, column 3 RxFreq and column 4 the
        /// Npspac flag; column 1 is not read. Each row builds its own TrunkSetViewModel holding at
        /// most the one channel added here, and every data row is passed to ImportP25TrunkSet
        /// whether or not its channel was added. Dialog handling, header skipping and exception
        /// logging work as in the detailed grid import.
        /// </summary>
        public void ImportP25TrunkSetsLimittedGrid()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsLimittedGrid()");

            TrunkChannelViewModel pTrunkChannel = null;
            PersonalityViewModel pPersonalityViewModel = null;

            Exception exception = null;

            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "P25 Trunk Frequency Set Limited Grid|*.csv||");
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    if (csvDataList != null)
                    {
                        int rowCnt = 0;
                        bool isValidRecord = true;

                        foreach (List<string> var in csvDataList)
                        {
                            if (rowCnt > 0 && isValidRecord)
                            {
                                TrunkSetViewModel pTrunkSet = new TrunkSetViewModel();
                                pTrunkSet.Name = var[0];

                                // The row's set name is stored in a new NameHolder and set as
                                // TempNameHolder on the current personality, replacing any earlier
                                // one, before the channel view model is built.
                                NameHolder nameHolder = new NameHolder();
                                nameHolder._currentName = pTrunkSet.Name;
                                PersonalityDistributor._currentPersViewModel.TempNameHolder = nameHolder;

                                pTrunkChannel = new TrunkChannelViewModel(new TrunkChannelModel());

                                // The channel count is read once, before this row's channel is
                                // added, and it gates the limit check below.
                                int channelCount = pTrunkSet.TrunkChannels.Count;

                                // A row with two fields or fewer still imports the set, just
                                // without a channel. Channel rows need all five fields, since
                                // columns 3 and 4 are indexed without a count check; a shorter row
                                // throws and the catch below ends the import at that row.
                                if (var.Count > 2)
                                {
                                    // The test is inclusive: the channel is still added while the
                                    // set holds 255 channels or fewer, and from 256 on the limit
                                    // message is shown instead.
                                    if (channelCount <= 255)
                                    {
                                        // Order is the channel's 1-based position formatted to
                                        // four digits: an empty set gives "0001", and a set
                                        // already holding 3 channels gives (1 +
                                        // 3).ToString("0000") = "0004".
                                        if (pTrunkSet.TrunkChannels.Count > 0)
                                        {
                                            pTrunkChannel.Order = (1 + pTrunkSet.TrunkChannels.Count).ToString("0000");
                                        }
                                        else
                                        {
                                            pTrunkChannel.Order = "0001";
                                        }

                                        // A null cell leaves the channel's own default in place;
                                        // an empty string is not null and is still assigned.
                                        if (var[2] != null)
                                        {
                                            // TxFreq is written straight to the underlying model
                                            // through CurrentTrunkChannelModel, while RxFreq goes
                                            // through the view model's own property.
                                            pTrunkChannel.CurrentTrunkChannelModel.TxFreq = var[2];
                                        }
                                        if (var[3] != null)
                                        {
                                            pTrunkChannel.RxFreq = var[3];
                                        }
                                        if (var[4] != null)
                                        {
                                            // The cell is upper-cased in place in the row list, so
                                            // "true", "True" and "TRUE" all set Npspac to true;
                                            // any other text, such as "yes" or "1", sets it to
                                            // false.
                                            var[4] = var[4].ToUpper();
                                            if (var[4] == "TRUE")
                                            {
                                                pTrunkChannel.Npspac = true;
                                            }
                                            else
                                            {
                                                pTrunkChannel.Npspac = false;
                                            }
                                        }

                                        // The new channel is appended and then made the set's
                                        // selected channel.
                                        pTrunkSet.TrunkChannels.Add(pTrunkChannel);

                                        pTrunkSet.SelectedTrunkChannel = pTrunkChannel;
                                        Logger.Debug(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsLimittedGrid()", " Channel added.");
                                    }
                                    else
                                    {
                                        // Over the limit the row's channel is dropped after the
                                        // message box, but the set itself is still passed on
                                        // below.
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("TryToEcdChaLmt").ToString(),
                                            "Radio Personality Manager 2", MessageBoxButton.OK);
                                        Logger.Debug(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsLimittedGrid()", "Trunk count exceed the limit 255. Message box shown");
                                    }
                                }

                                // This call runs for every data row, including rows with no
                                // channel or rows whose channel hit the limit.
                                pPersonalityViewModel = PersonalityDistributor._currentPersViewModel;
                                pPersonalityViewModel.baseSetViewModel.ImportP25TrunkSet(pTrunkSet);
                            }
                            else if (rowCnt != 0)
                            {
                                break;
                            }
                            rowCnt++;
                        }//end for
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportP25TrunkSetsLimittedGrid()");
            }
        }

        /// <summary>
        /// Turns a failed import into one info log line: a FileNotFoundException logs "&lt;path&gt;
        /// not found", and any other exception logs "Problem reading file &lt;path&gt;". The
        /// exception's own message and stack are not logged, and nothing is shown to the user here;
        /// callers that want a message box show it themselves.
        /// </summary>
        public void PrintExceptions(Exception e, string fileNameAndPath)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "PrintExceptions(Exception ^e, String^ fileNameAndPath)");
            if (e is System.IO.FileNotFoundException)
            {
                Logger.Info(Logger.ScreenType.RPM, "ExportToCSVFile", "PrintExceptions(Exception ^e, String^ fileNameAndPath)", fileNameAndPath + " not found");
            }
            else
            {
                Logger.Info(Logger.ScreenType.RPM, "ExportToCSVFile", "PrintExceptions(Exception ^e, String^ fileNameAndPath)", "Problem reading file " + fileNameAndPath);
            }

            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "PrintExceptions(Exception ^e, String^ fileNameAndPath)");
        }

        //incident options.
        /// <summary>
        /// Validate the CSV file for column name for ICS sensor alert option table.
        /// </summary>
        /// <param name="fieldRecord">List<string> </param>
        /// <returns>BOOL</returns>
        public bool ValidateICSSensorFields(List<string> fieldRecord)
        {
            // Checks all four header cells against the translations of Sensor, Enabled, Warning
            // and Critical, in that column order. The comparison is exact, and the first mismatch
            // shows ImportGiven with the offending cell and returns false. The row needs at least
            // four fields, or indexing throws, which ImportICSSensor's inner catch reports as an
            // invalid file.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSSensor(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("Sensor").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[0]);
                return false;
            }

            if (fieldRecord[1] != RPM2_Utilities.Translator.Translate.Translate("Enabled").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[1]);
                return false;
            }

            if (fieldRecord[2] != RPM2_Utilities.Translator.Translate.Translate("Warning").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[2]);
                return false;
            }

            if (fieldRecord[3] != RPM2_Utilities.Translator.Translate.Translate("Critical").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[3]);
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSSensorFields(List<String^>^ fieldRecord)");
            return true;
        }

        /// <summary>
        /// Validate the CSV file for column name for ICS appliance table.
        /// </summary>
        /// <param name="fieldRecord">List<string> </param>
        /// <returns>BOOL</returns>
        public bool ValidateICSApplianceFields(List<string> fieldRecord)
        {
            // Checks the two header cells against the translations of Code and Appliance, stopping
            // at the first mismatch with the ImportGiven message naming that cell. The row needs
            // at least two fields.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSAppliance(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("Code").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[0]);
                return false;
            }

            if (fieldRecord[1] != RPM2_Utilities.Translator.Translate.Translate("Appliance").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[1]);
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSApplianceFields(List<String^>^ fieldRecord)");
            return true;
        }

        /// <summary>
        /// Validate the CSV file for column name for ICS seat table.
        /// </summary>
        /// <param name="fieldRecord">List<string> </param>
        /// <returns>BOOL</returns>
        public bool ValidateICSSeatFields(List<string> fieldRecord)
        {
            // Checks the two header cells against the translations of Code and Seat, stopping at
            // the first mismatch with the ImportGiven message naming that cell. The row needs at
            // least two fields.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSSeat(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("Code").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[0]);
                return false;
            }

            if (fieldRecord[1] != RPM2_Utilities.Translator.Translate.Translate("Seat").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[1]);
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateICSSeatFields(List<String^>^ fieldRecord)");
            return true;
        }

        /// <summary>
        /// Validate the CSV file for column name for Feature Specific Status Table.
        /// </summary>
        public bool ValidateFeatureSpecificStatusFields(List<string> fieldRecord)
        {
            // Checks the two header cells against the translations of FeatureSpecificStatusName
            // and FeatureSpecificStatusValue, stopping at the first mismatch with the ImportGiven
            // message. The row needs at least two fields.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateFeaturespecificStatusFields(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("FeatureSpecificStatusName").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[0]);
                return false;
            }

            if (fieldRecord[1] != RPM2_Utilities.Translator.Translate.Translate("FeatureSpecificStatusValue").ToString())
            {
                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ImportGiven").ToString() + " " + fieldRecord[1]);
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateFeaturespecificStatusFields(List<String^>^ fieldRecord)");
            return true;
        }

        /// <summary>
        /// Reads the CSV file and populate in Incident Command Options -> ICS Sensor table.
        /// </summary> 
        public void ImportICSSensor(IncidentCommandOptionsViewModel icsOptions)
        {
            // Replaces the ICS sensor table of the given options view model with the contents of a
            // CSV file. The file needs a fixed row count and the sensors in enum order. The first
            // pass checks every data row and returns with a specific message at the first bad
            // value, leaving the existing table untouched. The second pass clears the view-model
            // and model collections and adds one item per row, choosing the unit strings from the
            // row's position.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportAlertOptsICSSensor()");
            Exception exception = null;
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            string str = null;
            string appType = null;
            string lowerValue = null;
            string attentionValue = null;
            string ICSSensorStr = null;
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    // index serves as both header flag and row counter: -1 before the header, then
                    // 0 for the first data row, which is also the ICSSensor value that row must
                    // name.
                    int index = -1;

                    if (csvDataList != null)
                    {
                        // The inner try reports any failure while checking or applying rows, such
                        // as a short row's index error, as InValid_CSVFile; the outer catch covers
                        // failures from reading the file and shows FileAccessErr.
                        try
                        {
                            // Example: a header plus five sensor rows gives a count of 6 and is
                            // rejected here before any row is looked at, so the current table
                            // stays as it was.
                            if (csvDataList.Count != 7)   // count of the csv row == 7 ==> header_row + (6 ICS Sensor available rows)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ICSSensorRowCnt").ToString(),
                                    RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                return;
                            }
                            else
                            {
                                foreach (List<string> var in csvDataList)
                                {
                                    // On the first row index becomes 0 and the header is checked;
                                    // a header that passes is skipped by continue.
                                    if (index == -1)
                                    {
                                        //Skip Header and Validate Column Name
                                        index = 0;
                                        if (ValidateICSSensorFields(var))
                                        {
                                            continue;
                                        }
                                    }

                                    str = var[0];
                                    // Rows must name the sensors in enum order: the first data row
                                    // must equal the text GetDescriptionFromEnumValue returns for
                                    // (ICSSensor)0, the next for (ICSSensor)1, and so on. The
                                    // comparison is exact and case-sensitive, so swapping two rows
                                    // is rejected with SensorErrMsg.
                                    if (String.IsNullOrEmpty(str) || (!str.Equals(RPM2_Utilities.CommonFunctionalities.GetDescriptionFromEnumValue((ICSSensor)index))))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SensorErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    ICSSensorStr = var[1];
                                    // Enabled must be "true" or "false" in any letter case, so
                                    // "True" and "FALSE" pass while "1" or "yes" are rejected;
                                    // this is the same text Convert.ToBoolean accepts in the
                                    // second pass.
                                    if (String.IsNullOrEmpty(ICSSensorStr) || !(ICSSensorStr.ToLower().Equals("true") || ICSSensorStr.ToLower().Equals("false")))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("EnabledErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    attentionValue = var[2];
                                    int returnAttentionIntVal = 0;
                                    // The warning value must be non-empty, parse as Int32 and be
                                    // at most four characters long. Examples: "150" and "-999"
                                    // pass, "10000" fails on length, "12a" fails to parse. The
                                    // parsed number is discarded; only the string is kept.
                                    if (String.IsNullOrEmpty(attentionValue) || ((!String.IsNullOrEmpty(attentionValue)) &&
                                        (!(Int32.TryParse(attentionValue, out returnAttentionIntVal))) || (attentionValue.Length > 4)))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("WarningErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    lowerValue = var[3];
                                    int returnlowerIntVal = 0;
                                    // The critical value follows the same rule as the warning
                                    // value and is rejected with CriticalErrMsg: for example
                                    // "9999" passes and "12345" fails on length.
                                    if (String.IsNullOrEmpty(lowerValue) || ((!String.IsNullOrEmpty(lowerValue)) &&
                                        (!(Int32.TryParse(lowerValue, out returnlowerIntVal))) || (lowerValue.Length > 4)))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("CriticalErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    // index advances only after a row passes every check, so it
                                    // stays in step with the ICSSensor value the next row must
                                    // name.
                                    index++;
                                }

                                // Clearing happens only after the first pass accepted every row,
                                // so a file rejected above leaves the existing table unchanged.
                                icsOptions.ICSSensorCollections.Clear();

                                //ICS Sensors
                                IncidentCommandOptionsModel pIncidentCommandOptions = icsOptions.CurrentPersonalityModel.GetOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandOptions);
                                // The personality model's IncidentCommandOptionsModel also has its
                                // ICS table errors removed and its ICSSensorItemCollection
                                // emptied; new entries reach the table only through
                                // AddIcsSensorItem below.
                                pIncidentCommandOptions.RemoveErrorFromICSTable();
                                pIncidentCommandOptions.ICSSensorItemCollection.Clear();

                                // The second pass restarts index at -1 so the header is skipped
                                // again and index once more equals the ICSSensor value of each
                                // row.
                                index = -1;
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header
                                        index = 0;
                                        continue;
                                    }

                                    // The enabled text was already restricted to true or false in
                                    // any case, so it converts directly; the warning and critical
                                    // values are kept as the raw strings the first pass checked.
                                    bool isEnabled = System.Convert.ToBoolean(var[1]);
                                    string sensorName = var[0];
                                    attentionValue = var[2];
                                    lowerValue = var[3];
                                    appType = string.Empty;
                                    string unitValue = string.Empty;

                                    // The case labels cast ICSSensor values to int, so the row's
                                    // position picks the unit strings: ACC and ALTITUDE get
                                    // FirstLetter with Feet, DIRECTION SecondLetter with Bearing,
                                    // HEART_RATE ThirdLetter with Bpm, and AIR_LEVEL and
                                    // TEMPERATURE ThirdLetter with Fahrenheit. A position matching
                                    // none of these keeps both strings empty.
                                    switch (index)
                                    {
                                        case (int)ICSSensor.ACC:
                                        case (int)ICSSensor.ALTITUDE:
                                            appType = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.FirstLetter);
                                            unitValue = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.Feet);
                                            break;

                                        case (int)ICSSensor.DIRECTION:
                                            appType = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.SecondLetter);
                                            unitValue = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.Bearing);
                                            break;

                                        case (int)ICSSensor.HEART_RATE:
                                            appType = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.ThirdLetter);
                                            unitValue = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.Bpm);
                                            break;

                                        case (int)ICSSensor.AIR_LEVEL:
                                        case (int)ICSSensor.TEMPERATURE:
                                            appType = CommonFunctionalities.GetDescriptionFromEnumValue(ICSUnit.ThirdLetter);
                                            unitValue = CommonFunctionalities.GetDescriptionFromEnumValue(ICSRange.Fahrenheit);
                                            break;
                                    }

                                    // Items are appended in file order, which the first pass tied
                                    // to ICSSensor order, so the table lists sensors in enum
                                    // order.
                                    icsOptions.ICSSensorCollections.Add(icsOptions.AddIcsSensorItem(sensorName, appType, attentionValue, lowerValue, unitValue, isEnabled));
                                    index++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InValid_CSVFile").ToString(),
                                RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("FileAccessErr").ToString());
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportAlertOptsICSSensor()");
            }
        }

        /// <summary>
        /// Reads the CSV file and populate in Status Message Options -> Feature Specific Status table.
        /// </summary> 
        public void ImportFeatureSpecificStatusOpts(StatusMessageOptionsViewModel statusMessageOptions)
        {
            // Replaces the feature specific status table of the given status message options with
            // the contents of a CSV file, using the same two-pass scheme as ImportICSSensor. The
            // file must hold the header plus exactly one row per status, in
            // FeatureSpecificStatusEnum order, each with a short integer value. Any rejected row
            // returns before anything is cleared, so the old table is kept.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportFeatureSpecificStatusOpts()");
            Exception exception = null;
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            string str = null;
            string statusValue = null;
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    // index is -1 until the header is seen, then equals the
                    // FeatureSpecificStatusEnum value the current row must name.
                    int index = -1;

                    if (csvDataList != null)
                    {
                        try
                        {
                            // Example: a file with the header and 18 status rows gives a count of
                            // 19 and is rejected here with FeatureSpecificStatusTableRowCnt before
                            // any row is checked.
                            if (csvDataList.Count != 20)   // count of the csv row == 20 ==> header_row + (19 feature specific status available rows)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("FeatureSpecificStatusTableRowCnt").ToString(),
                                    RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                return;
                            }
                            else
                            {
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header and Validate Column Name
                                        index = 0;
                                        if (ValidateFeatureSpecificStatusFields(var))
                                        {
                                            continue;
                                        }
                                    }

                                    str = var[0];
                                    // Status names must appear in enum order and match
                                    // GetDescriptionFromEnumValue's text for the current index
                                    // exactly; a misspelt or reordered name stops the import with
                                    // StatusNameErr.
                                    if (String.IsNullOrEmpty(str) || (!str.Equals(RPM2_Utilities.CommonFunctionalities.GetDescriptionFromEnumValue((FeatureSpecificStatusEnum)index))))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("StatusNameErr").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    statusValue = var[1];
                                    int returnstatusIntVal = 0;
                                    // The status value must be non-empty, parse as Int32 and be at
                                    // most three characters long. Examples: "255" and "-12" pass,
                                    // "1000" fails on length, "ab" fails to parse. Only the
                                    // original string is stored later.
                                    if (String.IsNullOrEmpty(statusValue) || ((!String.IsNullOrEmpty(statusValue)) &&
                                        (!(Int32.TryParse(statusValue, out returnstatusIntVal))) || (statusValue.Length > 3)))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("StatusValueErr").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }

                                    index++;
                                }

                                // Reached only once all 19 data rows have passed, so the
                                // view-model list is emptied only when a complete replacement is
                                // ready.
                                statusMessageOptions.FeatureSpecificStatus.Clear();

                                //Feature specific status
                                StatusMessageModel pFeatureSpecificStatus = statusMessageOptions.CurrentPersonalityModel.GetOption<StatusMessageModel>(ViewModelEnum.StatusMessageOptions);
                                // The personality model's StatusMessageModel has its feature
                                // status table errors removed and its FeatureSpecificStatus list
                                // emptied before the second pass adds new items.
                                pFeatureSpecificStatus.RemoveErrorFromFeatureStatusTable();
                                pFeatureSpecificStatus.FeatureSpecificStatus.Clear();

                                index = -1;
                                // The second pass skips the header again and adds each row's name
                                // and value string through AddFeatureSpecificItem, in file order.
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header
                                        index = 0;
                                        continue;
                                    }

                                    string statusName = var[0];
                                    statusValue = var[1];

                                    statusMessageOptions.FeatureSpecificStatus.Add(statusMessageOptions.AddFeatureSpecificItem(statusName, statusValue));
                                    index++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InValid_CSVFile").ToString(),
                                RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("FileAccessErr").ToString());
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportFeatureSpecificStatusOpts()");
            }
        }

        /// <summary>
        /// Reads the CSV file and populate in Incident Command Options -> ICS Appliance table.
        /// </summary> 
        public void ImportICSAppliance(IncidentCommandOptionsViewModel icsApplianceOptions)
        {
            // Replaces the ICS appliance table of the given options view model from a CSV file of
            // code and appliance-name rows. Unlike the sensor import, any row count up to the
            // header plus 64 is accepted, and codes are not tied to row position. The first pass
            // checks each row's code and requires a non-empty name; the second pass clears the
            // view-model and model collections and adds one appliance per row. A file with only a
            // header, or with no rows at all, therefore empties the table.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportIncidentCommandOptionsICSAppliance()");
            Exception exception = null;
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            string codeValue = null;
            int returnCodeIntVal = 0;
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    int index = -1;

                    if (csvDataList != null)
                    {
                        try
                        {
                            // Example: 65 rows (header plus 64 appliances) is accepted, while 66
                            // rows is rejected with ICSApplianceRowCnt before any row is read.
                            if (csvDataList.Count > 65)      // count of the csv row > 65 ==> header_row + (64 ICS Appliances available rows)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ICSApplianceRowCnt").ToString(),
                                    RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                return;
                            }
                            else
                            {
                                returnCodeIntVal = 0;
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header and Validate Column Name
                                        index = 0;
                                        if (ValidateICSApplianceFields(var))
                                        {
                                            continue;
                                        }
                                    }

                                    codeValue = var[0];
                                    returnCodeIntVal = 0;
                                    // A code must be non-empty, parse as Int32 and be at most
                                    // three characters: "7" and "-99" pass, "1000" fails on length
                                    // and "x1" fails to parse; any of these failures shows
                                    // CodeErrMsg.
                                    if (String.IsNullOrEmpty(codeValue) || ((!String.IsNullOrEmpty(codeValue)) &&
                                        (!(Int32.TryParse(codeValue, out returnCodeIntVal))) || (codeValue.Length > 3)))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("CodeErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                    }

                                    // An empty appliance name stops the import with
                                    // ApplianceErrMsg before anything is cleared.
                                    if (String.IsNullOrEmpty(var[1]))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ApplianceErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }
                                    index++;
                                }

                                icsApplianceOptions.ICSApplianceCollections.Clear();

                                //ICS Appliances
                                IncidentCommandOptionsModel pIncidentCommandOptions = icsApplianceOptions.CurrentPersonalityModel.GetOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandOptions);
                                // The personality model's IncidentCommandOptionsModel has its
                                // appliance table errors removed and its ICSApplianceCollection
                                // emptied before the second pass adds new items.
                                pIncidentCommandOptions.RemoveErrorFromApplianceTable();
                                pIncidentCommandOptions.ICSApplianceCollection.Clear();

                                index = -1;
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header
                                        index = 0;
                                        continue;
                                    }

                                    string textValues = var[0];
                                    string applianceName = var[1];
                                    returnCodeIntVal = 0;
                                    // The code is parsed again here because the first pass kept
                                    // only the string; any text that does not parse as Int32
                                    // becomes 0.
                                    int codeIntVal = Int32.TryParse(textValues, out returnCodeIntVal) ? returnCodeIntVal : 0;

                                    // Appliances are added in file order with the parsed code and
                                    // the raw name text.
                                    icsApplianceOptions.ICSApplianceCollections.Add(icsApplianceOptions.AddIcsApplianceItem(codeIntVal, applianceName));
                                    index++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InValid_CSVFile").ToString(),
                                RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("FileAccessErr").ToString());
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportIncidentCommandOptionsICSAppliance()");
            }
        }


        /// <summary>
        /// Reads the CSV file and populate in Incident Command Options -> ICS Seat table.
        /// </summary> 
        public void ImportICSSeat(IncidentCommandOptionsViewModel icsSeatOptions)
        {
            // Replaces the ICS seat table of the given options view model from a CSV file of code
            // and seat-name rows, following the same scheme as ImportICSAppliance. Up to the
            // header plus 128 rows are accepted, and a file with only a header empties the table.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ImportIncidentCommandOptionsICSSeat()");
            Exception exception = null;
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            string codeValue = null;
            int returnCodeIntVal = 0;
            if (!String.IsNullOrEmpty(fileNameAndPath))
            {
                try
                {
                    List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                    int index = -1;

                    if (csvDataList != null)
                    {
                        try
                        {
                            // Example: 129 rows (header plus 128 seats) is accepted, while 130
                            // rows is rejected with ICSSeatRowCnt.
                            if (csvDataList.Count > 129)    // count of the csv row > 129 ==> header_row + (128 ICS Seats available rows)
                            {
                                RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("ICSSeatRowCnt").ToString(),
                                    RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                return;
                            }
                            else
                            {
                                returnCodeIntVal = 0;
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header and Validate Column Name
                                        index = 0;
                                        if (ValidateICSSeatFields(var))
                                        {
                                            continue;
                                        }
                                    }

                                    codeValue = var[0];
                                    returnCodeIntVal = 0;
                                    // A seat code must be non-empty, parse as Int32 and be at most
                                    // three characters long, the same rule as appliance codes;
                                    // failures show CodeErrMsg.
                                    if (String.IsNullOrEmpty(codeValue) || ((!String.IsNullOrEmpty(codeValue)) &&
                                        (!(Int32.TryParse(codeValue, out returnCodeIntVal))) || (codeValue.Length > 3)))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("CodeErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                    }

                                    // An empty seat name stops the import with SeatErrMsg before
                                    // anything is cleared.
                                    if (String.IsNullOrEmpty(var[1]))
                                    {
                                        RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("SeatErrMsg").ToString(),
                                            RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                                        return;
                                    }
                                    index++;
                                }

                                icsSeatOptions.ICSSeatCollections.Clear();

                                //ICS Seats
                                IncidentCommandOptionsModel pIncidentCommandOptions = icsSeatOptions.CurrentPersonalityModel.GetOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandOptions);
                                // The model's seat table errors are removed and its
                                // ICSSeatCollection emptied before the rebuild.
                                pIncidentCommandOptions.RemoveErrorFromSeatTable();
                                pIncidentCommandOptions.ICSSeatCollection.Clear();

                                index = -1;
                                foreach (List<string> var in csvDataList)
                                {
                                    if (index == -1)
                                    {
                                        //Skip Header
                                        index = 0;
                                        continue;
                                    }

                                    string textValues = var[0];
                                    string seatName = var[1];
                                    returnCodeIntVal = 0;
                                    // Codes that do not parse as Int32 become 0; valid ones are
                                    // stored as their numeric value, so "007" is stored as 7.
                                    int codeIntVal = Int32.TryParse(textValues, out returnCodeIntVal) ? returnCodeIntVal : 0;

                                    icsSeatOptions.ICSSeatCollections.Add(icsSeatOptions.AddIcsSeatItem(codeIntVal, seatName));
                                    index++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InValid_CSVFile").ToString(),
                                RPM2_Utilities.Translator.Translate.Translate("RPM2Header").ToString(), System.Windows.MessageBoxButton.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                    RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("FileAccessErr").ToString());
                    PrintExceptions(exception, fileNameAndPath);
                }

                Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "-ImportIncidentCommandOptionsICSSeat()");
            }
        }

        /// <summary>
        /// Validate the imported list of record/list of fields from CSV file and check the format based on table rows and sequence of the fields based on the column.
        /// </summary>
        /// <param name="fieldRecord">List<string> </param>
        /// <returns>Bool</returns>
        public bool ValidateMDCAliasFields(List<string> fieldRecord)
        {
            // Checks the first three header cells against the translations of CallName, Disp and
            // IDHxBas10. Unlike the other validators it shows no message box on a mismatch; it
            // only returns false. The row needs at least three fields, or indexing throws.
            Logger.TraceEnterMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateMDCAliasFields(List<String^>^ fieldRecord)");
            //Check for correctness of the fields.
            if (fieldRecord[0] != RPM2_Utilities.Translator.Translate.Translate("CallName").ToString())
            {
                return false;
            }

            if (fieldRecord[1] != RPM2_Utilities.Translator.Translate.Translate("Disp").ToString())
            {
                return false;
            }

            if (fieldRecord[2] != RPM2_Utilities.Translator.Translate.Translate("IDHxBas10").ToString())
            {
                return false;
            }
            Logger.TraceExitMethod(Logger.ScreenType.RPM, "ImportToCSVFile", "ValidateMDCAliasFields(List<String^>^ fieldRecord)");
            return true;
        }
    }
}
