using System;
using System.Collections.Generic;
using System.Globalization;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class ImportToCSVFile
    {
        /// <summary>
        /// Reads a CSV file of P25 WANs (header checked by ValidateP25WanFields: name in column 0, WACN
        /// in column 2, system ID in column 3) and adds each row to the personality's P25 WAN screen.
        /// </summary>
        public void ImportP25Wan()
        {
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            if (String.IsNullOrEmpty(fileNameAndPath))
                return;
            try
            {
                List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                if (csvDataList.Count == 0 || !ValidateP25WanFields(csvDataList[0]))
                    return;
                P25NetworksViewModel networks = PersonalityDistributor._currentPersViewModel.p25Networks;
                for (int row = 1; row < csvDataList.Count; row++)
                    networks.ImportP25Wan(new P25NetworkViewModel(csvDataList[row][0], csvDataList[row][2], csvDataList[row][3]));
            }
            catch (Exception ex)
            {
                PrintExceptions(ex, fileNameAndPath);
            }
        }

        /// <summary>
        /// Reads a CSV file of MDC aliases as ExportSignalingOptsMDC writes it (call name, display, ID in
        /// hex) and sets alias n from data row n, adding aliases past the end.
        /// </summary>
        public void ImportSignalingOptsMDC(SignalingOptionsViewModel signalingOptions)
        {
            string fileNameAndPath = CommonFunctionalities.OpenDlg(false, "CSV files (*.CSV)|*.csv");
            if (String.IsNullOrEmpty(fileNameAndPath))
                return;
            try
            {
                List<List<string>> csvDataList = CsvReader_ReadingFromFile(fileNameAndPath);
                if (csvDataList.Count == 0)
                    return;
                string[] headers = { "CallName", "Disp", "IDHxBas10" };
                for (int column = 0; column < headers.Length; column++)
                {
                    if (column >= csvDataList[0].Count || csvDataList[0][column] != Translator.Translate.Translate(headers[column]).ToString())
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("ImportGiven").ToString() + " " + (column < csvDataList[0].Count ? csvDataList[0][column] : ""));
                        return;
                    }
                }
                for (int row = 1; row < csvDataList.Count; row++)
                {
                    int id;
                    string decimalId = Int32.TryParse(csvDataList[row][2], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id) ? id.ToString() : csvDataList[row][2];
                    signalingOptions.CreateAliasSignalingOption(csvDataList[row][0], csvDataList[row][1], decimalId, row - 1);
                }
            }
            catch (Exception ex)
            {
                PrintExceptions(ex, fileNameAndPath);
            }
        }
    }
}
