using System;
using System.Collections.Generic;
using System.Text;

namespace RPM2_Utilities.CsvHelper {
    /// <summary>A CSV document: an optional header row and its records.</summary>
    [Serializable]
    public sealed class CsvFile {
        public readonly List<string> Headers = new List<string>();
        public readonly CsvRecords Records = new CsvRecords();

        /// <summary>Fills the file from disk; with hasHeaderRow the first record becomes Headers.</summary>
        public void Populate(string filePath, bool hasHeaderRow) {
            Headers.Clear();
            Records.Clear();
            using (var reader = new CsvReader(filePath, Encoding.Default)) {
                if (hasHeaderRow && reader.ReadNextRecord()) Headers.AddRange(reader.Fields);
                while (reader.ReadNextRecord()) {
                    var record = new CsvRecord();
                    record.Fields.AddRange(reader.Fields);
                    Records.Add(record);
                }
            }
        }
    }
}
