// Stands in for Excel automation (Microsoft.Office.Interop.Excel). Excel is a host program that is
// not here, so opening a workbook reads its sheets with ExcelDataReader (.xls and .xlsx); only the
// members the callers use are present. Cells are read-only text, indexed from 1 as in Excel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application() { Workbooks = new Workbooks(); }
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; private set; }
        public void Quit() { }
    }

    public class Workbooks
    {
        /// <summary>
        /// Every argument but Filename is ignored, unlike Excel, so a password, format or read-only
        /// flag has no effect.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null,
            object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null,
            object Local = null, object CorruptLoad = null)
        {
            var sheets = new List<Worksheet>();
            using (var stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int c = 0; c < row.Length; c++) row[c] = reader.GetValue(c);
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
            return new Workbook(new Sheets(sheets));
        }
    }

    public class Workbook
    {
        internal Workbook(Sheets sheets) { Worksheets = sheets; }
        public Sheets Worksheets { get; private set; }
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> _sheets;
        internal Sheets(List<Worksheet> sheets) { _sheets = sheets; }
        /// <summary>1-based position or sheet index, as in Excel.</summary>
        public object this[object Index] { get { return _sheets[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return _sheets.GetEnumerator(); }
    }

    public class Worksheet
    {
        internal Worksheet(List<object[]> rows)
        {
            // The used range is the smallest block holding every non-empty cell.
            int top = int.MaxValue, left = int.MaxValue, bottom = -1, right = -1;
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null && !(rows[r][c] is DBNull) && rows[r][c].ToString().Length > 0)
                    {
                        top = Math.Min(top, r); left = Math.Min(left, c);
                        bottom = Math.Max(bottom, r); right = Math.Max(right, c);
                    }
            UsedRange = bottom < 0 ? new Range(rows, 0, 0, 0, 0) : new Range(rows, top, left, bottom - top + 1, right - left + 1);
        }
        public Range UsedRange { get; private set; }
    }

    public class Range
    {
        private readonly List<object[]> _rows;
        private readonly int _top, _left, _rowCount, _columnCount;

        internal Range(List<object[]> rows, int top, int left, int rowCount, int columnCount)
        {
            _rows = rows; _top = top; _left = left; _rowCount = rowCount; _columnCount = columnCount;
        }

        public Range Rows { get { return new Range(_rows, _top, _left, _rowCount, _columnCount) { _count = _rowCount }; } }
        public Range Columns { get { return new Range(_rows, _top, _left, _rowCount, _columnCount) { _count = _columnCount }; } }
        public Range Cells { get { return this; } }
        private int _count = -1;
        public int Count { get { return _count >= 0 ? _count : _rowCount * _columnCount; } }

        /// <summary>The cell at 1-based row and column within this range.</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(_rows, _top + Convert.ToInt32(RowIndex) - 1, _left + Convert.ToInt32(ColumnIndex) - 1, 1, 1); }
        }

        /// <summary>Text of the range's first cell; null when empty.</summary>
        public string Value
        {
            get
            {
                object v = _top < _rows.Count && _left < _rows[_top].Length ? _rows[_top][_left] : null;
                return v == null || v is DBNull ? null : Convert.ToString(v, System.Globalization.CultureInfo.CurrentCulture);
            }
        }
    }
}
