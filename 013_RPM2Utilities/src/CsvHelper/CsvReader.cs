using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace RPM2_Utilities.CsvHelper {
    /// <summary>
    /// Reads comma-separated records, one at a time or into a DataTable whose columns are named by
    /// the first record. Fields may be quoted; a quoted field can hold commas, line breaks and
    /// doubled quotes.
    /// </summary>
    public sealed class CsvReader : IDisposable {
        private TextReader _reader;

        /// <summary>Reads the file at filePath in the given encoding.</summary>
        public CsvReader(string filePath, Encoding encoding) {
            _reader = new StreamReader(filePath, encoding);
        }

        /// <summary>Reads CSV text held in memory, passed through the given encoding.</summary>
        public CsvReader(Encoding encoding, string csvContent) {
            _reader = new StreamReader(new MemoryStream(encoding.GetBytes(csvContent ?? string.Empty)), encoding);
        }

        /// <summary>Reads the stream from its start; the stream stays open for its owner.</summary>
        public CsvReader(Stream stream) {
            stream.Position = 0;
            _reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true);
        }

        /// <summary>The fields of the record last read; a new list for every record.</summary>
        public List<string> Fields { get; private set; }

        public bool ReadNextRecord() {
            Fields = null;
            int c = _reader.Read();
            if (c == -1) return false;
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (; c != -1; c = _reader.Read()) {
                char ch = (char)c;
                if (quoted) {
                    if (ch != '"') field.Append(ch);
                    else if (_reader.Peek() == '"') field.Append((char)_reader.Read());
                    else quoted = false;
                } else if (ch == '"') {
                    quoted = true;
                } else if (ch == ',') {
                    fields.Add(field.ToString());
                    field.Clear();
                } else if (ch == '\r' || ch == '\n') {
                    if (ch == '\r' && _reader.Peek() == '\n') _reader.Read();
                    break;
                } else {
                    field.Append(ch);
                }
            }
            fields.Add(field.ToString());
            Fields = fields;
            return true;
        }

        /// <summary>The first record names the columns; every later record is a row.</summary>
        public DataTable ReadIntoDataTable() {
            var table = new DataTable();
            if (!ReadNextRecord()) return table;
            foreach (string header in Fields) table.Columns.Add(header);
            while (ReadNextRecord()) {
                DataRow row = table.NewRow();
                for (int i = 0; i < Fields.Count && i < table.Columns.Count; i++) row[i] = Fields[i];
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Releases the reader, as Dispose does.</summary>
        public void CleanSystem() { Dispose(); }

        public void Dispose() {
            if (_reader != null) _reader.Dispose();
            _reader = null;
        }
    }
}
