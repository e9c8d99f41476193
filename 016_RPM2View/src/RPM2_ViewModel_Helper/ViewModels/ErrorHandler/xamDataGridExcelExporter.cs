/*
 * Turns the records of a XamDataGrid into rows of an Infragistics Excel workbook, then saves it to
 * a file picked in a save dialog or to a stream the caller passes. The grid is walked depth first,
 * so each child row sits right under its parent, and each row gets an outline level equal to its
 * nesting depth and starts one column further right per level.
 */
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Controls;

namespace RPM2_ViewModel_Helper.ViewModels.ErrorHandler {
    /// <summary>
    /// Writes grid records into one worksheet row by row. The counter is the next row to write and
    /// goes back to 0 after each export, and a new workbook and worksheet replace the old ones so
    /// each export starts from an empty sheet.
    /// </summary>
    class xamDataGridExcelExporter {
        Workbook excelWorkbook;
        Worksheet excelWorksheet;
        /// <summary>
        /// Index of the next worksheet row to fill; each header or record row written advances it
        /// by one.
        /// </summary>
        int excelWorksheetCounter;

        public xamDataGridExcelExporter() {
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
        }

        public void Export(XamDataGrid xamDataGrid, string FileName) {
            ExportXamDataGridRecords(xamDataGrid.Records);
            SaveFileDialog Sfd = new SaveFileDialog();
            Sfd.DefaultExt = "csv";
            Sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            Sfd.FilterIndex = 1;
            // The sheet is filled before the dialog opens, so on Cancel nothing is saved and the
            // reset below discards that work.
            if (Sfd.ShowDialog() == true) {
                using (Stream stream = Sfd.OpenFile()) {
                    excelWorkbook.Save(stream);
                }
            }
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
        }

        public void Export(XamDataGrid xamDataGrid, Stream FileStreamLocation) {
            ExportXamDataGridRecords(xamDataGrid.Records);
            // The workbook is written into the caller's stream, which is not disposed here, so the
            // caller keeps ownership of it.
            excelWorkbook.Save(FileStreamLocation);
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
        }

        /// <summary>
        /// Walks one collection in display order and recurses right after each parent row, so child
        /// rows land directly beneath it in the sheet.
        /// </summary>
        private void ExportXamDataGridRecords(RecordCollectionBase records) {
            if (records.GetType() == typeof(GroupByRecordCollection))  // Handling Group By Records.
            {
                foreach (GroupByRecord record in records) {
                    MakeWorkSheetRow(record);
                    if (record.HasChildren) {
                        ExportXamDataGridRecords(record.ChildRecords);
                    }
                }
            } else {
                foreach(Record record in records) // Handling normal data records.
                {
                    DataRecord dataRecord = record as DataRecord;

                    // A header row goes before the first data record of each collection, so every
                    // nesting level gets its own labels above its first row.
                    if (dataRecord != null && record.Index == 0) {
                        MakeWorkSheetHeaderRow(record);
                        // Write Headers.
                    }

                    MakeWorkSheetRow(record);
                    if (record.HasChildren) {
                        // For a data record, the nested rows are read from the last entry of its
                        // ChildRecords, whose own ChildRecords hold the nested records.
                        if (dataRecord != null)
                            ExportXamDataGridRecords(dataRecord.ChildRecords[dataRecord.ChildRecords.Count - 1].ChildRecords);
                        else {
                            GroupByRecord groupByRecord = record as GroupByRecord;
                            ExportXamDataGridRecords(groupByRecord.ChildRecords);
                        }
                    }
                }
            }
        }

        private WorksheetRow MakeWorkSheetHeaderRow(Record record) {
            int level = GetHierarchichalLevel(record);
            WorksheetRow excelWorkSheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            excelWorkSheetRow.OutlineLevel = level;

            if (level == 0) {
                excelWorkSheetRow.Hidden = false;
            } else if (record.ParentRecord.GetType() == typeof(GroupByRecord)) {
                excelWorkSheetRow.Hidden = !(record.ParentRecord.IsExpanded);
            } else {
                excelWorkSheetRow.Hidden = !(record.ParentDataRecord.IsExpanded);
            }

            // Expandable fields are skipped, but their index still counts, so their column stays
            // empty; field i at level 2 lands in column i + 2.
            for (int i = 0; i < record.FieldLayout.Fields.Count; i++) {
                if (!record.FieldLayout.Fields[i].IsExpandableResolved) {
                    excelWorkSheetRow = FormatHeaderCells(excelWorkSheetRow, level, i);
                    excelWorkSheetRow.Cells[i + level].Value = record.FieldLayout.Fields[i].Label.ToString();
                }
            }

            excelWorksheetCounter++;
            return excelWorkSheetRow;
        }

        private WorksheetRow FormatHeaderCells(WorksheetRow excelWorkSheetRow, int level, int i) {
            return excelWorkSheetRow;
        }

        private WorksheetRow MakeWorkSheetRow(Record record) {
            int level = GetHierarchichalLevel(record);
            DataRecord dataRecord = record as DataRecord;
            GroupByRecord groupByRecord = record as GroupByRecord;
            WorksheetRow excelWorkSheetRow = excelWorksheet.Rows[excelWorksheetCounter];

            // Top-level rows keep the default outline level and visibility; deeper rows are hidden
            // when their parent is collapsed in the grid.
            if (record != null && level > 0) {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord)) {
                    excelWorkSheetRow.Hidden = !(record.ParentRecord.IsExpanded);
                } else {
                    excelWorkSheetRow.Hidden = !(record.ParentDataRecord.IsExpanded);
                }

                excelWorkSheetRow.OutlineLevel = level;
            }

            if (record.GetType() == typeof(DataRecord) && dataRecord != null) {
                for (int i = 0; i < dataRecord.Cells.Count; i++) {
                    if (!dataRecord.Cells[i].Field.IsExpandableResolved) {
                        excelWorkSheetRow.Cells[i + level].Value = dataRecord.Cells[i].Value;
                    }
                }
            } else {
                // A group-by row holds only its description, in the first column of its level,
                // plus a thin bottom border across as many columns as its first child has fields,
                // so the group needs at least one child.
                excelWorkSheetRow.Cells[level].Value = groupByRecord.Description;
                for (int i = 0; i < groupByRecord.ChildRecords[0].FieldLayout.Fields.Count; i++) {
                    FormatGroupByRecordCells(excelWorkSheetRow, level, i);
                }
            }

            excelWorksheetCounter++;
            return excelWorkSheetRow;
        }

        private WorksheetRow FormatGroupByRecordCells(WorksheetRow excelWorkSheetRow, int level, int i) {
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderStyle = CellBorderLineStyle.Thin;
            return excelWorkSheetRow;
        }

        /// <summary>
        /// Climbs to the parent group-by record when the parent is one, otherwise to the parent
        /// data record, counting steps; a record in one group gives 1, a record nested under that
        /// one gives 2.
        /// </summary>
        private int GetHierarchichalLevel(Record record) {
            int level = 0;
            while (record.ParentDataRecord != null || record.ParentRecord != null) {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord)) {
                    level++;
                    record = record.ParentRecord;
                } else {
                    level++;
                    record = record.ParentDataRecord;
                }
            }

            return level;
        }

    }
}
