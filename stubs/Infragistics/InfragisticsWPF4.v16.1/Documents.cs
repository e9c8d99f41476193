// Stand-in for the Infragistics v16.1 Excel document model (Infragistics.Documents.Excel: Workbook,
// Worksheet, rows, cells and cell formats), the WPF reporting section (Infragistics.Windows.Reporting)
// and the drag-drop event arguments (Infragistics.DragDrop), not served. Plain stand-in: the members 016
// uses; it writes no workbook (Save throws NotSupportedException).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Documents.Excel
{
    public enum CellBorderLineStyle { Default, Thin }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        /// <summary>
        /// Writes nothing and throws in this stub; the library's Workbook.Save writes the workbook
        /// to the stream or file.
        /// </summary>
        public void Save(Stream stream) => throw new NotSupportedException("Excel export is not available in this build.");
        public void Save(string fileName) => throw new NotSupportedException("Excel export is not available in this build.");
    }

    public class WorksheetCollection : List<Worksheet>
    {
        /// <summary>
        /// The name is ignored in this stub; the library gives the new worksheet that name.
        /// </summary>
        public Worksheet Add(string name) { var w = new Worksheet(); base.Add(w); return w; }
    }

    public class Worksheet
    {
        public WorksheetRowCollection Rows { get; } = new WorksheetRowCollection();
    }

    public class WorksheetRowCollection
    {
        readonly Dictionary<int, WorksheetRow> rows = new Dictionary<int, WorksheetRow>();
        public WorksheetRow this[int index] => rows.TryGetValue(index, out var r) ? r : rows[index] = new WorksheetRow();
    }

    public class WorksheetRow
    {
        public WorksheetCellCollection Cells { get; } = new WorksheetCellCollection();
        public bool Hidden { get; set; }
        public int OutlineLevel { get; set; }
    }

    public class WorksheetCellCollection
    {
        readonly Dictionary<int, WorksheetCell> cells = new Dictionary<int, WorksheetCell>();
        public WorksheetCell this[int index] => cells.TryGetValue(index, out var c) ? c : cells[index] = new WorksheetCell();
    }

    public class WorksheetCell
    {
        public object Value { get; set; }
        public WorksheetCellFormat CellFormat { get; } = new WorksheetCellFormat();
    }

    public class WorksheetCellFormat
    {
        public CellBorderLineStyle BottomBorderStyle { get; set; }
    }
}

namespace Infragistics.Windows.Reporting
{
    public class EmbeddedVisualReportSection
    {
        public EmbeddedVisualReportSection(Visual visual) { }
    }
}

namespace Infragistics.DragDrop
{
    public class DragDropEventArgs : RoutedEventArgs { }
    public class DragDropStartEventArgs : DragDropEventArgs { }
    public class DragDropMoveEventArgs : DragDropEventArgs { }
    public class DropEventArgs : DragDropEventArgs { }
}
